namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 带滚动列表内容的子部件
    /// </summary>
    public interface IUIContentElementView : IUIElementView
    {
    }
}
