/*
 * Handles the agreement view. Pressing Agree plays the click sound, records consent in the game
 * record, saves the record and closes the view.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Player
{
    public class PrivateAgreementUIMediator : UIMediator
    {
        [Inject] public PrivateAgreementUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Agree, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        ManagerMediator.GameRecord.Role.HaveAgreement = true;
                        // Saved straight after the flag is set, so consent is written before the
                        // close is dispatched.
                        ManagerMediator.GameRecord.Save();
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Detached after base.OnRemove, and the action map is then dropped, so no stale
            // handlers remain.
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
