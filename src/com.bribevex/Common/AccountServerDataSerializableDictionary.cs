using System;

namespace com.bribevex.Common
{
    // 登录过的服务器Id -> 该服的角色名和等级
    [Serializable]
    public class AccountServerDataSerializableDictionary : QuickSerializableSortedDictionary<int, SystemSetting.AccountServerData>
    {
    }
}
