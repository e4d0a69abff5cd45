/*
 * Connects the award record view to the shared activity mediator logic. It listens to the view's
 * click signal and maps the Quit button to a click sound plus a close request carrying this view's
 * UIName. The map is filled before base.OnRegister() runs. OnRemove detaches the listener and
 * clears the map after base.OnRemove().
 */
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Activity
{
    public class NewerAwardRecordUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public NewerAwardRecordUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {View.Quit, ()=>{
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                     UISignalManager.CloseUISignal.Dispatch(View.UIName); }
                },
            };
            base.OnRegister();
        }
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
