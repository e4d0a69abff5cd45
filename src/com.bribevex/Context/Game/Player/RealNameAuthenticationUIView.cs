/*
 * Real-name form view with name and ID-card input fields and a confirm button, each bound by
 * hierarchy path. The mediator reads the inputs directly on submit.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Player
{
    // 实名认证: 填写姓名和身份证号, 提交后记入存档 (GameRecord.System.Name/IdCard)
    public class RealNameAuthenticationUIView : UIView
    {
        [AutoUIInject("Panel/Name")]
        public InputField NameInput;

        [AutoUIInject("Panel/IdCard")]
        public InputField IdCardInput;

        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;
    }
}
