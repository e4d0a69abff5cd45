/*
 * Mediator for a ball-game panel with one Quit trigger; pressing it plays the button sound and
 * asks for the panel to close.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Ball
{
    public class BallGeXingHuaUIMediator : BallBaseUIMediator
    {
        [Inject]
        public BallGeXingHuaUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {
                    View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // The close is requested by UI name through CloseUISignal; the mediator
                        // does not destroy the view itself.
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
            // The map is filled before this call, so base.OnRegister already finds the Quit entry.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Setting the map to null after base.OnRemove drops the trigger-to-action links built
            // in OnRegister.
            ViewEventTriggerActions = null;
        }
    }
}
