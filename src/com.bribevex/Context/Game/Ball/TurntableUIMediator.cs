/*
 * Binds the turntable view to input and signals. It subscribes the click signal and routes the
 * gold and start-lottery view signals to the view's SetGold and StartLottery. Both the close
 * button and the mask close the screen through TurntableEvent(false). OnRemove removes the same
 * listeners and clears the action map.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 头条三转盘界面Mediator
    /// </summary>
    public class TurntableUIMediator : com.bribevex.Context.Game.Ball.BallBaseUIMediator
    {
        [Inject]
        public TurntableUIView View { get; set; }
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // These let other code update the gold display or start a spin with a red-packet
            // amount while the screen is open.
            SignalManager.ViewSignalManager.BallTurnSetGoldSignal.AddListener(View.SetGold);
            SignalManager.ViewSignalManager.BallTurnStartLotterySignal.AddListener(View.StartLottery);

            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.TurntableEvent(false); } },
                { View.Close, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.TurntableEvent(false); } },
                { View.StartTurn, () => { View.StartTurntableEvent(); } },
                { View.LingQu, () => { View.LingQuEvent(); } }
            };
            base.OnRegister();
        }
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);

            SignalManager.ViewSignalManager.BallTurnSetGoldSignal.RemoveListener(View.SetGold);
            SignalManager.ViewSignalManager.BallTurnStartLotterySignal.RemoveListener(View.StartLottery);

            ViewEventTriggerActions = null;
        }
    }
}
