namespace com.bribevex.Common
{
    /// <summary>
    /// Values 0 to 2 are explicit; append new languages rather than renumber.
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        SimplifiedChinese = 0,
        /// <summary>
        /// 繁体中文
        /// </summary>
        TraditionalChinese = 1,
        /// <summary>
        /// 英语
        /// </summary>
        English = 2,
    }
}
