/*
 * Shows the server-launch gift panel. On each show it reads the server gift state from the
 * imported activity model, writes the completed progress into the Progress text and selects one
 * day tab. The tabs are instantiated only once, after the tab prefab loads asynchronously, and
 * later shows reuse them. Selection goes through the write-only SelectedDayButton setter, which
 * refreshes every tab with whether it is the chosen one.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    /// <summary>开服豪礼: 按天的页签 (进入游戏的第几天之前的可选), 当前进度</summary>
    public class ServerGiftUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Back")]
        public EventTriggerListener BackBtn;
        [AutoUIInject("Panel/Withdraw")]
        public EventTriggerListener WithdrawBtn;
        [AutoUIInject("Panel/Progress")]
        public Text Progress;
        [AutoUIInject("Panel/Days")]
        public Transform Days;

        public ServerGiftState serverGiftState;

        private readonly List<DayButtonElementView> _dayButtons = new List<DayButtonElementView>();

        public int CurrentProgress => serverGiftState.completedProgress;

        /// <summary>选中一天: 该页签显示为选中, 其余为普通</summary>
        public DayButtonElementView SelectedDayButton
        {
            set
            {
                foreach (var dayButton in _dayButtons)
                {
                    dayButton.Refresh(dayButton == value);
                }
            }
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            serverGiftState = Singleton<ImportedActivityModel>.Instance.localActivityData.serverGiftState;
            Progress.text = CurrentProgress.ToString();
            // Tabs from an earlier show are reused so that Days does not collect duplicates; only
            // their initialization and selection are redone.
            if (_dayButtons.Count > 0)
            {
                InitDayButtons();
                return;
            }
            RInstancePrefabLoader.Load(ImportedActivityModel.DayButtonElementViewResourcesPath, true, null, (bool isOK, UnityEngine.Object resultObject) =>
            {
                // If the prefab fails to load, no tabs are created and no day is selected; the
                // list stays empty, so the next show tries the load again.
                if (!isOK)
                {
                    return;
                }
                for (int i = 0; i < ImportedActivityModel.KAI_FU_HAO_LI_ACTIVITY_TIME; i++)
                {
                    _dayButtons.Add(AutoInjectUI.TouchAutoInjectUI<DayButtonElementView>(GameObjectHelper.Instantiate(resultObject as GameObject, Days)));
                }
                InitDayButtons();
            });
        }

        private void InitDayButtons()
        {
            for (int i = 0; i < _dayButtons.Count; i++)
            {
                _dayButtons[i].Initialize(this, i);
            }
            // The day is used as 1-based: day 3 selects index 2, and a day beyond the tab count
            // clamps to the last tab.
            SelectedDayButton = _dayButtons[Math.Min(serverGiftState.playerEnteredDay, _dayButtons.Count) - 1];
        }
    }
}
