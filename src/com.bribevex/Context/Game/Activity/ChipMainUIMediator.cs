/*
 * Mediator for the chip main view. On registration it connects the view's click signal, two
 * activity view signals and a table of button actions; on removal it undoes the same connections.
 * Most button actions play a sound and then call a view method, toggle the GongLue panel, or show
 * a prompt text.
 */
using System;
using System.Collections.Generic;
using Common.UI;
using com.bribevex.Common;
using DG.Tweening;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Events;
using System.Text;
using SevenZip;
using UnityEngine.Networking;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Timer;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Network;
using com.bribevex.SDK.SDKPackage;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace com.bribevex.Context.Game.Activity
{
    public class ChipMainUIMediator : ActivityBaseUIMediator
    {

        [Inject]
        public ChipMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // These signals live on the singleton manager and outlive the view, so OnRemove must
            // remove exactly these listeners.
            SignalManager.ViewSignalManager.RefreshChipDailySignSignal.AddListener(View.RefreshDaily);
            SignalManager.ViewSignalManager.StartChipTurnSignal.AddListener(View.StartLottery);
            // Each trigger maps to its handler. StartTurn plays no sound itself, and DuiHuan,
            // Address and RedDuiHuan only show a prompt text; no exchange is done here.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                {View.Quit, () =>{ ManagerMediator.AudioManager.PlayAudio(AudioId.Close); View.TurntableEvent(false);}},
                {View.DailySignQianDao, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.DailySignQianDaoEvent(); } },
                {View.StartTurn, ()=>{ View.StartTurntableEvent();} },
                {View.GuiZe, ()=>{ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.GongLue.SetActiveSilent(true); } },
                {View.GongLueClose, ()=>{ ManagerMediator.AudioManager.PlayAudio(AudioId.Close); View.GongLue.SetActiveSilent(false); } },
                {View.DuiHuan, ()=>{ ManagerMediator.AudioManager.PlayAudio(AudioId.Button); UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneExchangeTips)); } },
                {View.Address, ()=>{ ManagerMediator.AudioManager.PlayAudio(AudioId.Button); UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneFragmentNotEnoughDes)); } },
                {View.RedDuiHuan, ()=>{ ManagerMediator.AudioManager.PlayAudio(AudioId.Button);  UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneRedPacketExchangeTips)); } },
                {View.ShiPinVideo, ()=>{  ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.MoreChouJiangVideoEvent(); } }
            };

            
            // The table is assigned before this call, so it is already complete when the base
            // registration runs.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Mirrors OnRegister: every listener added there is removed here, and the action table
            // is dropped.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.RefreshChipDailySignSignal.RemoveListener(View.RefreshDaily);
            SignalManager.ViewSignalManager.StartChipTurnSignal.RemoveListener(View.StartLottery);
            ViewEventTriggerActions = null;
        }
    }
}
