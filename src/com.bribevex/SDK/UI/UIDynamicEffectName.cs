namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// UI动效名, 预制体见UIDynamicEffectManager
    /// </summary>
    public enum UIDynamicEffectName
    {
        DoubleClick, // 连击"×n"
        QiPao,       // 气泡
        Prompt,      // 飘字提示
    }
}
