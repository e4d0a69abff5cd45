namespace com.bribevex.Common
{
    /// <summary>
    /// tag
    /// </summary>
    public enum Tag
    {
        /// <summary>
        /// 默认
        /// </summary>
        Untagged = 0,

        /// <summary>
        /// 主摄像机
        /// </summary>
        MainCamera = 1,

        /// <summary>
        /// uiroot
        /// </summary>
        UIRoot = 2,

        /// <summary>
        /// 触发器collider
        /// </summary>
        ColliderTrigger = 3,
    }
}
