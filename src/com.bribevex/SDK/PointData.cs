using System;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 配置中的一个场景点
    /// </summary>
    [Serializable]
    public class PointData
    {
    }
}
