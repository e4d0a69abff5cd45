/*
 * Start command with an empty Execute; running it changes nothing.
 */
namespace com.bribevex.Context.Game.Player
{
    // 玩家模块的界面由调用者打开, 启动时无事可做
    public class PlayerStartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
