/*
 * Shows the level-cleared panel with the level and score, then moves the player on by one of two
 * paths: a rewarded video that grants coins, or a continue button that may first show an
 * interstitial ad. Both paths close the panel, refresh the level progress bar and call
 * ShowTableUI. ShowTableUI opens the table panel when the cleared level is in Model.UnlockTable,
 * and otherwise restarts the red-packet timer. Hiding the panel also restarts that timer and, if a
 * native ad is showing, clears it and loads a new one.
 */
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    using UI = com.bribevex.Context.UI;
    public class BallLevelUpUIView : BallBaseUIView
    {
        [AutoUIInject("Bg")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/LevelInfo/Text/Level/Value")]
        public Text Level;
        [AutoUIInject("Panel/LevelInfo/Text/Score/Value")]
        public Text Score;
        [AutoUIInject("Panel/ContinueGame")]
        public EventTriggerListener ContinueGame;

        /// <summary>
        /// Public and starting at 0; the amount granted on video success is whatever value it holds
        /// at that moment.
        /// </summary>
        public int CurrentCoin = 0;
        private int[] _coinArray = new int[] { 100, 200, 400 };

        private int _initX = 0;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // These are read once when the panel is shown, so later model changes are not
            // reflected until it reopens.
            Level.text = Model.Level.ToString();
            Score.text = Model.CurrentScore.ToString();
            Model.ShowNative(-240);
            // The store review prompt fires only when the level is exactly 5, and only while
            // IsNextVersion is false.
            if (Model.Level == 5 && !ConfigManager.AppInfoConfig.IsNextVersion() )
            {
                AllSDKManager.RequestStoreReview();
            }
        }

        public void ShowVideoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Either condition grants the reward at once, with no video played.
            if(ConfigManager.AppInfoConfig.IsAndroidNextVersion() || Model.IsAllNotHave)
            {
                ShowVideoSuccess();
            }
            else
            {
                if (IdiomSDKManager.isVideoReady())
                {
                    IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
                }
                else
                {
                    // No video is ready: nothing is granted and the panel stays open, and
                    // reloadVideo only prepares a later attempt.
                    IdiomSDKManager.reloadVideo();
                }
            }

        }

        public void ShowVideoSuccess()
        {
            Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
            AllSDKManager.RewardReport("rewardSuccess", "refresh");
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            // The coins are granted after this panel's close signal has already been dispatched.
            Model.AddItem(1, CurrentCoin, -1);
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
            ShowTableUI();
        }

        public void ShowVideoFail()
        {
        }

        public void ContinueEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Levels 1 and 2, or any level where IsNotShowAD holds, go straight on with no
            // interstitial.
            if (Model.Level <= 2 || Model.IsNotShowAD())
            {
                ShowAdEnd();
            }
            else
            {
                if (IdiomSDKManager.readyInterstitialAd())
                {
                    AllSDKManager.FullScreenReport("show", "nextLevel");
                    // ShowAdEnd is passed as the callback, so the panel closes only when the ad
                    // reports back.
                    IdiomSDKManager.showInterstitialAd(ShowAdEnd);
                }
                else
                {
                    LogManager.Log("====dont have interstitialAd====");
                    // With no ad ready the player continues at once, and a new ad is requested
                    // afterwards.
                    ShowAdEnd();
                    IdiomSDKManager.loadInterstitialAd(null);
                }
            }
        }

        private void ShowAdEnd()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
            ShowTableUI();
        }

        private void ShowTableUI()
        {
            if (Model.UnlockTable.Contains(Model.Level))
            {
                var items = ManagerMediator.TextDict.GetString(TextDictType.TableName).Split(',');
                // Integer division: with three table names, level 10 gives 2 <= 3 and opens the
                // panel, while level 20 gives 4 > 3 and opens nothing.
                if (Model.Level / 5 <= items.Length)
                {
                    var uplist = new System.Collections.ArrayList();
                    uplist.Add(10.0f);
                    Singleton<Game3D.responder.NResponder>.Instance.dispatchEvent("upcamera", uplist);
                    Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelScaleSignal.Dispatch(0.7f);
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                        new Context.UI.OpenUICommand.CommandParam()
                        {
                            UIName = UI.UIDefine.Name.BallTable,
                            ShowParams = new object[] { Model.UnlockTable.IndexOf(Model.Level) }
                        });
                }
            }
            else
            {
                Model.RestartCheckRedPackageTime();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
            // This runs on every hide, even when ShowTableUI has already restarted the timer.
            Model.RestartCheckRedPackageTime();
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }
    }
}
