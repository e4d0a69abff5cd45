/*
 * Routes the login view's clicks. The start button plays the click sound and calls
 * LoginModel.Login.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Login
{
    public class LoginUIMediator : UIMediator
    {
        [Inject] public LoginUIView View { get; set; }

        [Inject] public LoginModel Model { get; set; }

        public override void OnRegister()
        {
            // OnClick belongs to the base mediator. It is added here and removed in OnRemove so
            // the pair stays balanced.
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.StartBtn, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); Model.Login(); } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Cleared after the listener is detached, so the removed mediator holds no actions.
            ViewEventTriggerActions = null;
        }
    }
}
