namespace com.bribevex.Context.Game.GuangBo
{
    // 广播在登录后由界面打开 (UIView.Show -> GuangBoModel.PlayGuangBo) 开始, 启动时无事可做
    public class GuangBoStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
