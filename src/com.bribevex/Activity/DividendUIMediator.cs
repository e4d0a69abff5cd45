/*
 * Binds the dividend panel. Besides the click signal, it subscribes View.SetItem to
 * DividSetItemSignal, so each daily bonus payload sent on that signal fills the panel. It also
 * routes the Quit trigger, the two question triggers and the progress trigger to the view's own
 * handlers. OnRemove undoes both subscriptions after base.OnRemove, so later payloads no longer
 * reach this view.
 */
using com.bribevex.Common;
using com.bribevex.SDK.SignalManager;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game.Mediator;
using com.proxy;
using com.bribevex.Context.Game3D.Manager;
using com.bribevex.Context.UI;
using com.bribevex.Core;
using UnityEngine;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK.UI;
using System;
using com.bribevex.SDK.generated;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 红利奖励界面
    /// </summary>
    public class DividendUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public DividendUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.DividSetItemSignal.AddListener(View.SetItem);
            ViewEventTriggerActions = new System.Collections.Generic.Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, View.QuitEvent },
                { View.QuestionDiv, View.QuesDivEvent },
                { View.QuestionAd, View.QuesAdEvent },
                { View.btnGetXingScrp, View.GetXingScrpEvent },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            SignalManager.ViewSignalManager.DividSetItemSignal.RemoveListener(View.SetItem);
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
