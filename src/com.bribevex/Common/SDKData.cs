using System;

namespace com.bribevex.Common
{
    // 渠道SDK登录后的数据, 随账号存档
    [Serializable]
    public class SDKData
    {
    }
}
