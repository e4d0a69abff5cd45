namespace com.bribevex.Context.Game.Scene
{
    // 启动时停在登录场景 (SceneModel), 场景切换由 ChangeSceneSignal 触发, 启动时无事可做
    public class SceneStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
