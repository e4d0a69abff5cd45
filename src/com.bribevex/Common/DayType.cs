namespace com.bribevex.Common
{
    /// <summary>
    /// Values run 0 to 3 in daytime order; keep them contiguous.
    /// </summary>
    public enum DayType
    {
        /// <summary>
        /// 早晨
        /// </summary>
        Morning = 0,
        /// <summary>
        /// 中午
        /// </summary>
        Noon = 1,
        /// <summary>
        /// 黄昏
        /// </summary>
        Dusk = 2,
        /// <summary>
        /// 夜晚
        /// </summary>
        Night = 3,
    }
}
