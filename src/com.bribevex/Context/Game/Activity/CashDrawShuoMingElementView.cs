/*
 * Builds the explanation panel for a cash draw entry and handles its single button. Refresh reads
 * the locally stored red-packet sign-in data and the configured number of sign-in days. It fills
 * in the amount for the clicked index, the tip text and the button label, and caches whether the
 * player signed today and whether every sign-in is done. ShuoMingEvent relies on those cached
 * flags, so Refresh must run before it. For index 0 it opens the one-time draw, prompts that
 * today's sign-in is already done, or records a sign-in, saves it and redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine.EventSystems;
using com.bribevex.Activity;
using com.bribevex.SDK;
using DG.Tweening;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>
    /// 说明面板
    /// </summary>
    public class CashDrawShuoMingElementView : UIElementView
    {

        [AutoUIInject("Money")] public Text ShuoMingMoney;
        [AutoUIInject("Tip")] public Text ShuoMingTip;
        [AutoUIInject("Button")] public EventTriggerListener ShuoMingButton;
        [AutoUIInject("Button/Text")] public Text ShuoMingButtonText;
        [AutoUIInject("Time")] public Text Time;
        [AutoUIInject("Times")] public Text Times;
        [AutoUIInject("Button/Hand")] public GameObject Hand;
        private int _index;
        private bool _isSign;
        private bool _isSignAll;
        private MoneyMainUIView _view;


        #region 构建

        /// <summary>
        /// 构建
        /// </summary>
        public CashDrawShuoMingElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        #endregion

        #region 界面刷新

        /// <summary>
        /// Stores the owning view and index for ShuoMingEvent, then derives both sign-in flags from
        /// the saved data each time it runs.
        /// </summary>
        public void Refresh(MoneyMainUIView view,int clickIndex)
        {
            _view = view;
            _index = clickIndex;
            var signData = Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData;
            var signTimesAll = ManagerMediator.ConfigManager.GameConstantsConfig.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;

            GameObjectHelper.SetActiveSilent(Times.gameObject, false);

            GameObjectHelper.SetActiveSilent(Time.gameObject, false);
            ShuoMingMoney.text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketOneYuanTiXian, Singleton<ImportedActivityModel>.Instance.Moneys[clickIndex]);

            // True when the last recorded sign-in falls on the current day, which blocks a second
            // sign-in today.
            _isSign = ManagerMediator.SystemTimeManager.IsToday(signData.lastSignTime);
            // With a configured count of 7 and signCount 7, this is true, so the tip switches to
            // the luck text and the button to the cash label.
            _isSignAll = signData.signCount >= signTimesAll;
            LanguageManager.SetText(ShuoMingTip, _isSignAll ? ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanLuckDes, 0, 1) : ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketTenYuanSignInDes, signTimesAll, signData.signCount, signTimesAll));
            // The label priority is cash when all sign-ins are done, then already-signed, then
            // sign.
            ShuoMingButtonText.text = ManagerMediator.TextDict.GetString(_isSignAll ? TextDictType.MyRedPacketButtonCash : _isSign ? TextDictType.MyRedPacketButtonSinged : TextDictType.MyRedPacketButtonSing);
        }
        #endregion

        public void ShuoMingEvent()
        {
            // Only index 0 reacts to the button; any other index leaves the click with no effect.
            if (_index == 0)
            {
                if (_isSignAll)
                {
                    _view.OneDraw.Init(Singleton<ImportedActivityModel>.Instance.Moneys[_index]);
                }
                else
                {
                    if (_isSign)
                    {
                        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketSIgnToday));
                    }
                    else
                    {
                        // Count and timestamp are updated and saved before Refresh, so the redraw
                        // reads the new sign-in state.
                        Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData.signCount++;
                        Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData.lastSignTime = ManagerMediator.SystemTimeManager.ServerTime;
                        Singleton<ImportedActivityModel>.Instance.SaveData();
                        // Redraws with the view's current ClickIndex rather than the cached
                        // _index.
                        Refresh(_view,_view.ClickIndex);
                    }
                }
            }
        }
    }
}
