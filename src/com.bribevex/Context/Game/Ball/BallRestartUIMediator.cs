/*
 * Connects the restart dialog's buttons to actions. The close button and the background both play
 * the button sound and close the dialog by its UI name, while Start hands off to the view's reward
 * flow. The view's click signal is subscribed on register and unsubscribed on remove, and the
 * action map is cleared at the same point.
 */
using com.bribevex.SDK.UI;
using com.bribevex.SDK;
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using com.bribevex.Context.UI;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball.Responder;
using NativeElement;
using com.bribevex.Activity;

namespace com.bribevex.Context.Game.Ball {
    public class BallRestartUIMediator : BallBaseUIMediator {
        [Inject]
        public BallRestartUIView View {
            get;
            set;
        }

        public override void OnRegister() {
            View.OnClickSignal.AddListener(OnClick);
            // The action map is assigned before base.OnRegister runs, so it is already filled when
            // the base registration happens.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {
                    View.Quit,()=>
                    {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },{
                    View.Bg,()=>
                    {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },{
                    View.StartGame,()=>
                    {
                            // No sound is played here because RestartVideoEvent plays the button
                            // sound itself.
                            View.RestartVideoEvent();
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove() {
            // After the base removal, it unsubscribes OnClick and drops the action map so no
            // button actions stay referenced.
            base.OnRemove();

            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
