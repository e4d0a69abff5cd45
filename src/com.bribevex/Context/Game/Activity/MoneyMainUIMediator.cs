/*
 * Connects the cash-out view to activity signals and to button clicks. OnRegister subscribes view
 * methods to the view signals that OneDrawPlayPai dispatches, and fills the button-to-action
 * tables. OnRemove removes the same subscriptions. Every button action plays a click or close
 * sound before its work; a blocked card tap plays nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.SDK.RSP;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK.RedPacket;
using strange.extensions.signal.impl;
using com.bribevex.SDK;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.bribevex.SDK.Utils;
using com.bribevex.Context.Game.Ball;
using static com.bribevex.Context.UI.OpenUICommand;

namespace com.bribevex.Context.Game.Activity
{
    public class MoneyMainUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public MoneyMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // The draw signals map to the card steps: PlayWenHao re-arms card taps, SetPai turns
            // the cards to their backs, OpenPai grants a gold result and resets the buttons.
            SignalManager.ViewSignalManager.OneDrawPlayPaiSignal.AddListener(View.OneDraw.PlayWenHao);
            SignalManager.ViewSignalManager.OneDrawSetPaiSignal.AddListener(View.OneDraw.SetPai);
            SignalManager.ViewSignalManager.OneDrawOpenPaiSignal.AddListener(View.OneDraw.OpenPai);

            // MoneyRefreshSignal rebuilds the option row; RedPacketRefreshSignal carries the new
            // balance as a float for RefreshMoney.
            SignalManager.ViewSignalManager.MoneyRefreshSignal.AddListener(View.Refresh);
            SignalManager.ViewSignalManager.RedPacketRefreshSignal.AddListener(View.RefreshMoney);

            // Maps each single button to the action run when it is clicked.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                { View.Quit , delegate () {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }},

                { View.ShuoMing.ShuoMingButton, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.ShuoMing.ShuoMingEvent();
                }},

                { View.OneDraw.ChouQuBtn, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.OneDraw.PlayChouQu();
                }},
                { View.OneDraw.Close, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    View.OneDraw.CloseOneDraw();
                }},
                { View.OneDraw.Video, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.OneDraw.ShowVideo();
                }},


                { View.TiXianBtn, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.CashDrawEvent();
                }},

                { View.TiXianJiLu, delegate(){
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    RedPacketManager.Instance.RequestCashRecord(true);
                }},

                
            };
            // Card taps arrive with the tapped card's position in ClickElements.
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], System.Action<int>>()
            {
                { View.OneDraw.ClickElements,(index)=> {
                    // A tap while IsCashOutCanClick is false is dropped silently, with no sound.
                    // ClickEvent clears the flag and PlayWenHao sets it again, so one card is
                    // picked per draw.
                    if (!Singleton<ImportedActivityModel>.Instance.IsCashOutCanClick)
                    {
                        return;
                    }
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.OneDraw.ClickEvent(index);
                }},

            };
            // Runs after both action tables have been assigned.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Teardown mirrors OnRegister: every listener added there is removed here with the
            // same method group.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);

            SignalManager.ViewSignalManager.OneDrawPlayPaiSignal.RemoveListener(View.OneDraw.PlayWenHao);
            SignalManager.ViewSignalManager.OneDrawSetPaiSignal.RemoveListener(View.OneDraw.SetPai);
            SignalManager.ViewSignalManager.OneDrawOpenPaiSignal.RemoveListener(View.OneDraw.OpenPai);

            SignalManager.ViewSignalManager.MoneyRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.RedPacketRefreshSignal.RemoveListener(View.RefreshMoney);
            ViewEventTriggerActions = null;
        }
    }
}
