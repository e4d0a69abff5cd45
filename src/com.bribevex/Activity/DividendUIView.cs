/*
 * Shows the daily dividend panel in two steps. InitAfterShow hides the panel and every rank
 * element and asks MessageManager for the daily bonus. SetItem, which the mediator connects to
 * DividSetItemSignal, then reveals the panel and fills it from the GCDailyBonus payload: yuan
 * amounts, head counts, a progress percentage drawn through a mask, and rank entries whose rows
 * come from the rank table. The button handlers only play sounds, except QuitEvent, which also
 * closes the panel.
 */
using com.bribevex.Avatar;
using com.bribevex.Common;
using com.bribevex.Common.Archives;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.UI;
using com.bribevex.Runtime.Entity;
using com.bribevex.SDK;
using com.bribevex.Service;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.generated;
using com.bribevex.SDK.UI;


namespace com.bribevex.Activity
{
    /// <summary>
    /// 红利金币界面
    /// </summary>
    public class DividendUIView : ActivityBaseUIView
    {
        [AutoUIInject("Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("AdIncome/QuestionAd")]
        public EventTriggerListener QuestionAd;

        [AutoUIInject("XinDividend/QuestionDiv")]
        public EventTriggerListener QuestionDiv;

        [AutoUIInject("Process/Bg")]
        public EventTriggerListener btnGetXingScrp;

        [AutoUIInject("AdIncome/AdTitle/txAdTitle")]
        public Text txAdTitle;
        [AutoUIInject("AdIncome/YDayIc/tips/txAdTip")]
        public Text txAdTip;
        [AutoUIInject("AdIncome/HstyIc/tips/txhsTip")]
        public Text txhsTip;
        [AutoUIInject("XinDividend/DividTitle/txDividendTitle")]
        public Text txDividendTitle;
        [AutoUIInject("AdIncome/YDayIc/txYDayIc")]
        public Text txYDayIc;
        [AutoUIInject("AdIncome/HstyIc/txHstyIc")]
        public Text txHstyIc;
        [AutoUIInject("XinDividend/DividendIc/txDividendIc")]
        public Text txDividendIc;
        [AutoUIInject("XinDividend/txTotalNum")]
        public Text txTotalNum;
        [AutoUIInject("XinDividend/txTodayIcNum")]
        public Text txTOutNum;
        [AutoUIInject("XinDividend/txTodayDIcNum")]
        public Text txTdOutNum;
        [AutoUIInject("Process/txProcess")]
        public Text txProcess;
        [AutoUIInject("Process/Mask")]
        public RectTransform imgProcessMask;
        [AutoUIInject("GetXingElementView (?)", 1, 3)]
        public CarGetXingElementView[] getXingViews;
        /// <summary>
        /// Width of the progress mask, taken from its rect on the first SetItem and kept so later
        /// calls use that first measured width.
        /// </summary>
        private float processFullWidth;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The panel stays hidden until SetItem runs with data.
            gameObject.SetActiveSilent(false);
            Init();
            if (IsActive) MessageManager.Instance?.SendDailyBonusMsg(); // once a show (StartView runs it before Show too); no game server while red packets are off
        }
        public void Init()
        {
            getXingViews.ForEach((g) => { g.RectTransform.gameObject.SetActiveSilent(false); });
        }
        public void SetItem(GCDailyBonus data)
        {
            gameObject.SetActiveSilent(true);
            // Yesterday's and history amounts go through the Yuan text format with two decimals;
            // the dividend amount is shown as a bare two-decimal number.
            txYDayIc.text = ToYuan(data.yesterdayBonus.ToString("f2"));
            txHstyIc.text = ToYuan(data.historyBonus.ToString("f2"));
            txDividendIc.text = data.bonus.ToString("f2");
            txTotalNum.text = data.bonusPerson.ToString();
            txTOutNum.text = data.newPerson.ToString();
            txTdOutNum.text = data.waitPerson.ToString();
            if (processFullWidth <= 0) processFullWidth = imgProcessMask.rect.width;
            // Progress is passed with 100 as its maximum and the cached full width. For example,
            // bonusProgress 37.5 shows the text 37.50%.
            RectTransformHelper.SetProgress(imgProcessMask, data.bonusProgress, 100, processFullWidth);
            txProcess.text = data.bonusProgress.ToString("f2") + "%";
            // Entry i fills element view i, so newRankList must not have more entries than
            // getXingViews; views beyond the list's length stay hidden from Init.
            for (var i = 0; i < data.newRankList.Length; i++)
            {
                var g = getXingViews[i];
                g.Transform.gameObject.SetActiveSilent(true);
                var table = ManagerMediator.DataManager.GetTableData<TableTemplateRankList>(data.newRankList[i].id);
                g.Reflush(table);
            }
        }

        /// <summary>
        /// Wraps any value in the Yuan format from the text dictionary.
        /// </summary>
        private string ToYuan(object obj)
        {
            return ManagerMediator.TextDict.GetString(TextDictType.Yuan, obj);
        }

        public void QuitEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
        public void QuesDivEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        }
        public void QuesAdEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        }
        public void GetXingScrpEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        }
    }
}
