/*
 * View for the dividend popup that only exposes the Panel/Close trigger for its mediator;
 * InitAfterShow adds nothing to the base.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK.UI;


namespace com.bribevex.Activity
{
    /// <summary>
    /// 红利金币界面
    /// </summary>
    public class DividendScrpUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
