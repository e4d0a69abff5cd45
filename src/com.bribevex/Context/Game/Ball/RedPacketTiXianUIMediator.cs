/*
 * Connects RedPacketTiXianUIView to RedPacketManager and the ball signals. While registered,
 * BallMoenyRefreshSignal feeds View.RefreshMoney, so the balance label follows changes made
 * elsewhere. Its buttons close the panel, request the cash record, or open the cash tips for the
 * amount chosen in the view. The SelectMoney buttons are mapped as an array, and each click passes
 * its index to SelectMoneyEvent.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Network;
using com.bribevex.Context.Network.MessageDefine;
using com.bribevex.Context.Network.MessageDefine.CashChange;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Logging;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;


namespace com.bribevex.Context.Game.Ball
{
    public class RedPacketTiXianUIMediator : BallBaseUIMediator
    {
        [Inject] public RedPacketTiXianUIView View { get; set; }
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // OnRemove removes this same listener, so the two calls must stay paired.
            SignalManager.ViewSignalManager.BallMoenyRefreshSignal.AddListener(View.RefreshMoney);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {
                    View.TiXianJiLu, () =>
                    {
                        //弹出提现记录
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        RedPacketManager.Instance.RequestCashRecord(true);
                    }
                },
                {
                    View.TiXianBtn, () =>
                    {
                        //打开提现提示
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // SelectMoneyNum is read at click time, so it reflects the latest
                        // SelectMoneyEvent call.
                        RedPacketManager.Instance.OpenCashTips(View.SelectMoneyNum);
                    }
                }
            };

            // Each SelectMoney entry reports its array index, which SelectMoneyEvent turns into an
            // amount.
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], Action<int>>
            {
                {
                    View.SelectMoney, (index) => { View.SelectMoneyEvent(index); }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.BallMoenyRefreshSignal.RemoveListener(View.RefreshMoney);
            ViewEventTriggerActions = null;
            ArrayViewEventTriggerActions = null;
        }
    }
}
