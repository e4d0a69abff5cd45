namespace com.bribevex.Common
{
    /// <summary>
    /// Low is 0, so an unset value falls back to low quality.
    /// </summary>
    public enum QualityLevel
    {
        /// <summary>
        /// 低配机可用
        /// </summary>
        Low = 0,
        /// <summary>
        /// 高配机才可用
        /// </summary>
        High = 1,
    }
}
