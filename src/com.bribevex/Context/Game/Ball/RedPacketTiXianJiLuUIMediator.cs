/*
 * Wires the close button of RedPacketTiXianJiLuUIView, whose only action dispatches CloseUISignal
 * with the view's UIName. OnRemove undoes OnRegister after base teardown, dropping the click
 * listener and clearing the action map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.Network.MessageDefine;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Ball
{
    public class RedPacketTiXianJiLuUIMediator : BallBaseUIMediator
    {
        [Inject]
        public RedPacketTiXianJiLuUIView View { get; set; }
        
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                {
                    View.Quit, () =>
                    {
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                }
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
