namespace com.bribevex.SDK
{
    /// <summary>
    /// Tween组件的动效类型
    /// </summary>
    public enum ActingType
    {
        Scale,
    }
}
