/*
 * View for the lottery popup that exposes its Close and btnKnow triggers under Panel for the
 * mediator to wire; InitAfterShow adds nothing to the base.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK.UI;


namespace com.bribevex.Activity
{
    /// <summary>
    /// 彩票刮奖界面
    /// </summary>
    public class GetXingScrpUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/btnKnow")]
        public EventTriggerListener btnKnow;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
