namespace com.bribevex.Context.Game.Login
{
    // 登录在启动流程的最后 (LoginModel.GotoLogin) 开始, 启动时无事可做
    public class LoginStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
