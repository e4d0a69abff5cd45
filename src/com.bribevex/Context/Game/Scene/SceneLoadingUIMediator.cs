namespace com.bribevex.Context.Game.Scene
{
    // 加载界面没有按钮
    public class SceneLoadingUIMediator : UIMediator
    {
    }
}
