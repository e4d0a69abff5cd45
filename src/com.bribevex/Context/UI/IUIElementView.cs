namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面里的子部件类(UIElementView): AutoUIInjectFactory用(Transform, 点击委托)构造它, 注入后调用OnRegister
    /// </summary>
    public interface IUIElementView
    {
    }
}
