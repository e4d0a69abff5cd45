using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Scene
{
    // 场景加载界面 (ChangeSceneCommand 打开和关闭), 只显示其预制体
    public class SceneLoadingUIView : UIView
    {
    }
}
