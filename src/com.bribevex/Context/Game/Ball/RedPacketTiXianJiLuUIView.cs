/*
 * Holds the close button for the TiXianJiLu panel; showing it adds nothing beyond the base
 * InitAfterShow.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Ball
{
    public class RedPacketTiXianJiLuUIView : BallBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
        }
    }
}
