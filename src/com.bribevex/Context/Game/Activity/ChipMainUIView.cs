/*
 * Drives the phone chip panel: the sign-in and draw buttons check local limits, then send a
 * request through ChipHandleMessage, and RefreshDaily and StartLottery take the results. A draw
 * result is stored in _draw while the pointer spins, and OnTurnStop grants that reward and opens
 * the reward UI. Video rewards are granted locally in ShowVideoSuccess, and each state change ends
 * with Refresh, which copies counts and sign-in marks from Model into the widgets.
 */
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>手机碎片活动: 每日签到 (PHONE_SIGN) 和碎片抽奖转盘 (PHONE_DRAW), 服务器消息见 ChipHandleMessage</summary>
    public class ChipMainUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/GuiZe")]
        public EventTriggerListener GuiZe;
        [AutoUIInject("Panel/GongLue")]
        public GameObject GongLue;
        [AutoUIInject("Panel/GongLue/Close")]
        public EventTriggerListener GongLueClose;

        [AutoUIInject("Panel/DailySign/QianDao")]
        public EventTriggerListener DailySignQianDao;
        /// <summary>
        /// Refresh walks DaySigneds.Length indices into this array too, so both arrays must have
        /// the same length.
        /// </summary>
        [AutoUIInject("Panel/DailySign/Day?/Desc", 1, 7)]
        public Text[] DayDescs;
        [AutoUIInject("Panel/DailySign/Day?/Signed", 1, 7)]
        public GameObject[] DaySigneds;

        [AutoUIInject("Panel/Turntable/Pointer")]
        public ZhuanPanControl Pointer;
        [AutoUIInject("Panel/Turntable/StartTurn")]
        public EventTriggerListener StartTurn;
        [AutoUIInject("Panel/Turntable/Times")]
        public Text Times;
        [AutoUIInject("Panel/Turntable/ShiPinVideo")]
        public EventTriggerListener ShiPinVideo;

        [AutoUIInject("Panel/Chip/PhoneChip")]
        public Text PhoneChip;
        [AutoUIInject("Panel/Chip/DuiHuan")]
        public EventTriggerListener DuiHuan;
        [AutoUIInject("Panel/Chip/Address")]
        public EventTriggerListener Address;
        [AutoUIInject("Panel/Chip/RedChip")]
        public Text RedChip;
        [AutoUIInject("Panel/Chip/RedDuiHuan")]
        public EventTriggerListener RedDuiHuan;

        private GCPhoneDraw _draw;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            GongLue.SetActiveSilent(false);
            TurntableEvent(true);
        }

        /// <summary>打开时初始化转盘, 关闭时关闭界面 (转动中不响应)</summary>
        public void TurntableEvent(bool isShow)
        {
            // While the pointer spins, opening and closing are both ignored, so the panel cannot
            // close before OnTurnStop grants the reward.
            if (Pointer.Spinning) return;
            if (isShow)
            {
                Pointer.Init(OnTurnStop);
                Refresh();
            }
            else
            {
                UISignalManager.Instance.CloseUISignal.Dispatch(UIName);
            }
        }

        /// <summary>每日签到, 一天一次</summary>
        public void DailySignQianDaoEvent()
        {
            // Compares the local dates of the last sign-in and of server time, so signing in again
            // is allowed right after local midnight.
            if (ManagerMediator.SystemTimeManager.IsToday(Model.phoneSignMs))
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketSIgnToday));
                return;
            }
            ChipHandleMessage.SendPhoneSignMsg(Singleton<BallModel>.Instance.Level);
        }

        /// <summary>用一次抽奖机会, 服务器决定奖品 (StartLottery)</summary>
        public void StartTurntableEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Checked after the click sound, so taps during a spin still play it but send no
            // second request.
            if (Pointer.Spinning) return;
            if (Model.HaveChouJiangTimes <= 0)
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachMaxReceiveCount));
                return;
            }
            ChipHandleMessage.SendPhoneDrawMsg(Singleton<BallModel>.Instance.Level);
        }

        /// <summary>看视频得一次抽奖机会 (每日有上限)</summary>
        public void MoreChouJiangVideoEvent()
        {
            if (!Model.IsHaveVideoCount())
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachMaxReceiveCount));
                return;
            }
            if (Singleton<BallModel>.Instance.IsNotShowAD())
            {
                ShowVideoSuccess();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // With no video ready, a reload is requested and no chance is granted; the player
                // must tap again.
                IdiomSDKManager.reloadVideo();
            }
        }

        private void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "phoneChip");
            // The count and timestamp change before SetChouJiangNums and SaveData run, so SaveData
            // sees them; Refresh then redraws from Model.
            Model.ShowVideoCount++;
            Model.LastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SetChouJiangNums();
            Model.SaveData();
            Refresh();
        }

        private void ShowVideoFail()
        {
            LogManager.LogWarning("ChipMain video failed");
        }

        /// <summary>签到成功 (day 为刚签到的那天的序号)</summary>
        public void RefreshDaily(int day)
        {
            Refresh();
        }

        /// <summary>服务器抽奖结果: 转盘停在 pos 格 (从0起), 停下后发奖</summary>
        public void StartLottery(GCPhoneDraw draw)
        {
            _draw = draw;
            // Refresh runs now, at spin start, so the counters update before the reward, which
            // OnTurnStop adds only when the pointer stops.
            Pointer.StartTurn(3, draw.pos, ManagerMediator.DataManager.GetTableRowCount<TableTemplatePhoneDrawShow>());
            Refresh();
        }

        private void OnTurnStop(int index)
        {
            // Passes ItemType's invalid value to ToEnum; TypeUtils picks the member named Invalid
            // or else the first undefined negative value.
            ItemType itemType = _draw.rewardType.ToEnum(TypeUtils.GetEnumInvalid<ItemType>());
            Model.AddItem(itemType, _draw.rewardNum);
            // Opens the reward popup with the item type and the amount as a float; the order and
            // types in ShowParams must match what that UI reads.
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.BallGetSomethingSuccess,
                ShowParams = new object[] { itemType, (float)_draw.rewardNum }
            });
            Refresh();
        }

        private void Refresh()
        {
            PhoneChip.text = Model.PhoneChip.ToString();
            RedChip.text = Model.RedChip.ToString();
            Times.text = Model.HaveChouJiangTimes.ToString();
            // Row i + 1 of the sign table fills slot i, an absent row shows empty text, and slots
            // below phoneSignDay show the signed mark, so phoneSignDay 3 marks days 1 to 3.
            for (int i = 0; i < DaySigneds.Length; i++)
            {
                var row = ManagerMediator.DataManager.GetTableData<TableTemplatePhoneSign>(i + 1);
                DayDescs[i].text = row != null ? row.Desc : string.Empty;
                DaySigneds[i].SetActiveSilent(i < Model.phoneSignDay);
            }
        }
    }
}
