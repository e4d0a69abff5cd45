using strange.extensions.mediation.impl;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Ball
{
    using UI = com.bribevex.Context.UI;
    public class BallMainUIMediator : BallBaseUIMediator
    {
        /// <summary>
        /// Every handler below is bound to this instance, so removal in OnRemove must use the same
        /// view methods to detach them.
        /// </summary>
        [Inject]
        public BallMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Each subscription here has a matching RemoveListener in OnRemove. A new one must be
            // added in both places, or the signal keeps a reference to the view after the mediator
            // is removed.
            SignalManager.ViewSignalManager.BallMainUIRedPacketRefreshSignal.AddListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.BallSetPanelStateSignal.AddListener(View.SetPanelState);
            SignalManager.ViewSignalManager.BallSetPanelProgressSignal.AddListener(View.SetLevelProgress);
            SignalManager.ViewSignalManager.BallSetPanelScoreSignal.AddListener(View.SetScore);
            SignalManager.ViewSignalManager.BallSetPanelBallNumSignal.AddListener(View.SetBallNum);
            SignalManager.ViewSignalManager.BallSetPanelCoinSignal.AddListener(View.SetItem);
            SignalManager.ViewSignalManager.BallSetPanelBeginnerGuidSignal.AddListener(View.SetBeginnerGuid);
            SignalManager.ViewSignalManager.BallSetPanelScaleSignal.AddListener(View.SetPanelScale);
            SignalManager.ViewSignalManager.BallRefreshPhoneSignal.AddListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.AddListener(View.SetRedPacketMoney);
            // A collection initializer calls Add for each entry, so if two view fields hold the
            // same listener an ArgumentException is thrown, and a null listener field throws
            // ArgumentNullException.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.MyRed, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.MoneyMain });
                } },
                { View.PassRedPacket, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // PassRedPacket and PassRedPacketGoToSnswer share one view method and differ
                    // only in the flag, true or false.
                    View.PassRedPacketEvent(true);
                } },
                { View.PassRedPacketGoToSnswer, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.PassRedPacketEvent(false);
                } },
                { View.GetRedPacket, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // This button opens nothing; it only shows the DontPassAllLevel prompt text.
                    UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DontPassAllLevel));
                } },
                { View.GeXingHua, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // The red-packet check is stopped before the GeXingHua and table panels open.
                    // The level-up view restarts it through RestartCheckRedPackageTime.
                    Model.StopCheckRedPackage();
                    UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.BallGeXingHua });
                } },
                { View.ColorBall, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.ColorBallEvent();
                } },
                { View.Turn, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.Turntable });
                } },
                { View.ChangeTable, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    var uplist = new System.Collections.ArrayList();
                    uplist.Add(10.0f);
                    // This is the same camera event with 10.0f and the same 0.7 scale as the
                    // level-up view uses when it opens the table, here applied to the view
                    // directly instead of through BallSetPanelScaleSignal.
                    Singleton<Game3D.responder.NResponder>.Instance.dispatchEvent("upcamera", uplist);
                    View.SetPanelScale(0.7f);
                    Model.StopCheckRedPackage();
                    UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.BallTable });
                } },
                { View.Boom, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.BoomBallEvent();
                } },
                { View.Setting, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.Setting });
                } },
                { View.Restart, ()=>
                {
                    // No button sound is played here, unlike the other entries.
                    View.RestartEvent();
                } },
                { View.GotoLevel, ()=>
                {
                    View.GotoLevelEvent();
                } },
                { View.Phone, ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // The signal is reached through the Singleton instance rather than the
                    // UISignalManager used by the other entries.
                    Singleton<Context.UI.UISignalManager>.Instance.OpenUISignal.Dispatch(new Context.UI.OpenUICommand.CommandParam(){ UIName = UI.UIDefine.Name.ChipMain });
                } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Base runs before the unsubscriptions here, the reverse of the order used in
            // OnRegister.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.BallMainUIRedPacketRefreshSignal.RemoveListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.BallSetPanelStateSignal.RemoveListener(View.SetPanelState);
            SignalManager.ViewSignalManager.BallSetPanelProgressSignal.RemoveListener(View.SetLevelProgress);
            SignalManager.ViewSignalManager.BallSetPanelScoreSignal.RemoveListener(View.SetScore);
            SignalManager.ViewSignalManager.BallSetPanelBallNumSignal.RemoveListener(View.SetBallNum);
            SignalManager.ViewSignalManager.BallSetPanelCoinSignal.RemoveListener(View.SetItem);
            SignalManager.ViewSignalManager.BallSetPanelBeginnerGuidSignal.RemoveListener(View.SetBeginnerGuid);
            SignalManager.ViewSignalManager.BallSetPanelScaleSignal.RemoveListener(View.SetPanelScale);
            SignalManager.ViewSignalManager.BallRefreshPhoneSignal.RemoveListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.RemoveListener(View.SetRedPacketMoney);
            // The map is dropped only after every signal listener has been detached.
            ViewEventTriggerActions = null;
        }
    }
}
