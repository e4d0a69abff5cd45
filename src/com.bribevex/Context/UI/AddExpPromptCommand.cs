/*
 * Shows an experience gain as a floating prompt by sending the gained amount, with a plus sign in
 * front, through the show-prompt signal.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 获得经验的飘字提示("+经验")
    /// </summary>
    public class AddExpPromptCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public int AddExp;
        }

        [Inject] public CommandParam Param { get; set; }

        public override void Execute()
        {
            UISignalManager.ShowPromptSignal.Dispatch("+" + Param.AddExp);
        }
    }
}
