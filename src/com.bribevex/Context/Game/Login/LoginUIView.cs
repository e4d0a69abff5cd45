/*
 * Login view exposing its start button, which is bound by hierarchy path.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Login
{
    // 登录界面: 一个开始按钮
    public class LoginUIView : UIView
    {
        [AutoUIInject("Panel/Start")]
        public EventTriggerListener StartBtn;
    }
}
