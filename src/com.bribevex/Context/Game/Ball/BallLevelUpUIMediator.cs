/*
 * Mediator for the ball level-up panel. Both ContinueGame and Quit call View.ContinueEvent, so
 * either button has the same effect.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Ball
{
    public class BallLevelUpUIMediator : BallBaseUIMediator
    {
        [Inject]
        public BallLevelUpUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.ContinueGame, () => { View.ContinueEvent(); } },
                { View.Quit, () => { View.ContinueEvent(); } },
            };
            // The trigger map is built first, so base.OnRegister sees both entries.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            // The map is reset to null after base.OnRemove, the reverse of the order in
            // OnRegister.
            ViewEventTriggerActions = null;
        }
    }
}
