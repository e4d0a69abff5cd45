/*
 * Agreement view exposing only its Agree button, which is injected from its hierarchy path.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Player
{
    // 用户协议: 同意后记入存档, 不再弹出 (BallMainUIView.SetPrivateAgreement)
    public class PrivateAgreementUIView : UIView
    {
        [AutoUIInject("Panel/Agree")]
        public EventTriggerListener Agree;
    }
}
