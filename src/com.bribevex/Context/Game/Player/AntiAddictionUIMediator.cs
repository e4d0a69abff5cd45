/*
 * Mediator for the anti-addiction notice. Its one Confirm trigger plays the close sound, not the
 * button sound, and then dispatches CloseUISignal with the view's UIName.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Player
{
    public class AntiAddictionUIMediator : UIMediator
    {
        [Inject] public AntiAddictionUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Confirm, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
            };
            // base.OnRegister runs after the click listener and the trigger map are in place.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // Cleanup mirrors OnRegister: the base class first, then the listener, then the map.
            ViewEventTriggerActions = null;
        }
    }
}
