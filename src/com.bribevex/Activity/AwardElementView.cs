/*
 * Shows one prize card in the newcomer award list and runs its claim flow. NewerAwardUIView
 * creates a card for each NewerAwardWrap and calls Initialize. Initialize fills the labels, picks
 * the current-round or next-round layout by comparing the award's Group with the parent's
 * thisRound, and subscribes UpdateCountDownTimer to the parent's per-second RefreshCountDownTime
 * action. Tapping claim on an unfinished video task plays a video through ShowVedio; on success a
 * draw message goes to the server, and its callback raises the local count, relabels the button
 * and signals the server-gift icon. OnDestroy removes the subscription so destroyed cards stop
 * receiving ticks.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Ball;

namespace com.bribevex.Activity
{
    public class AwardElementView : AutoInjectUI
    {
        [AutoUIInject("Title/BenLun")]
        public Transform nowTurnTitle;
        [AutoUIInject("Title/BenLun/Time")]
        public LinkImageText countDownTimerOpen;
        [AutoUIInject("ClaimBtn")]
        public EventTriggerListener claimBtn;
        [AutoUIInject("ClaimBtn/Text")]
        public LinkImageText claimBtnText;
        [AutoUIInject("Title/XiaYiLun")]
        public Transform nextTurnTitle;
        [AutoUIInject("UnopenBtn")]
        public EventTriggerListener unopenBtn;
        [AutoUIInject("UnopenBtn/Text")]
        public LinkImageText countDownTimerUnopen;
        [AutoUIInject("Tip")]
        public LinkImageText tipText;
        [AutoUIInject("Name")]
        public LinkImageText awardName;
        [AutoUIInject("Price")]
        public LinkImageText priceText;
        [AutoUIInject("Icon")]
        public Image iconImage;

        private NewerAwardUIView parentView;
        private NewerAwardWrap baseData;
        /// <summary>
        /// Set once in Initialize; it decides which title, which button and which click handler the
        /// card uses.
        /// </summary>
        private bool isThisRound;
        public void Initialize(NewerAwardUIView parentView, NewerAwardWrap baseData)
        {
            this.parentView = parentView;
            this.baseData = baseData;
            // Only an award whose Group equals the parent's thisRound counts as current; every
            // other group gets the unopened layout.
            this.isThisRound = parentView.thisRound == baseData.newerAward.Group;
            awardName.text = this.baseData.newerAward.Name;
            priceText.text = this.baseData.newerAward.Price.ToString();
            // Discription is used as a format string, and TargetValue fills its {0} slot.
            tipText.text = string.Format(this.baseData.newerAward.Discription, this.baseData.newerAward.TargetValue);
            RSpriteLoader.SetSprite(iconImage, this.baseData.newerAward.IconName);
            // This is removed in OnDestroy. Without the removal, the parent would keep calling
            // cards that were destroyed when the list was rebuilt.
            parentView.RefreshCountDownTime += UpdateCountDownTimer;

            // The two titles and the two buttons are switched as pairs, so exactly one of each is
            // visible.
            GameObjectHelper.SetActiveSilent(nowTurnTitle.gameObject, isThisRound);
            GameObjectHelper.SetActiveSilent(nextTurnTitle.gameObject, !isThisRound);

            GameObjectHelper.SetActiveSilent(claimBtn.gameObject, isThisRound);
            GameObjectHelper.SetActiveSilent(unopenBtn.gameObject, !isThisRound);

            if (isThisRound)
            {
                // A task that is already complete gets the participate label and no click handler.
                if (this.IsCompleted())
                {
                    claimBtnText.text = ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton);
                }
                else
                {
                    claimBtnText.text = GetButtonDisplayString(this.baseData.newerAward.CompleteType);
                    // The handler stays attached after the task later completes; OnClaimClick then
                    // takes its completed branch and only shows a prompt.
                    claimBtn.OnClickDelegate = (GameObject go, PointerEventData data) =>
                    {
                        OnClaimClick();
                    };
                }
            }
            else
            {
                unopenBtn.OnClickDelegate = (GameObject go, PointerEventData data) =>
                {
                    OnUnOpenClick();
                };
            }
        }
        /// <summary>
        /// Reaching TargetValue is checked before the type. Type 1 uses the video text and type 2
        /// the share text, each formatted with completedTimes as {0} and TargetValue as {1}, so 2
        /// and 5 fill in as 2 of 5. Any other type returns a fixed string.
        /// </summary>
        private string GetButtonDisplayString(int type)
        {
            if (baseData.completedTimes >= baseData.newerAward.TargetValue)
            {
                return ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton);
            }

            if (type == 1)
            {
                return string.Format(ManagerMediator.TextDict.GetString(TextDictType.WatchVideoNumberButton),
                                             this.baseData.completedTimes, this.baseData.newerAward.TargetValue);
            }

            if (type == 2)
            {
                return string.Format(ManagerMediator.TextDict.GetString(TextDictType.ShareNumberButton),
                                                 this.baseData.completedTimes, this.baseData.newerAward.TargetValue);
            }
            return "Error type!";
        }

        private bool IsCompleted()
        {
            return this.baseData.completedTimes >= this.baseData.newerAward.TargetValue;
        }

        /// <summary>
        /// Called after a successful draw so the label shows the increased count.
        /// </summary>
        private void RefreshBtnDisplayText()
        {
            claimBtnText.text = GetButtonDisplayString(this.baseData.newerAward.CompleteType);
        }

        /// <summary>
        /// Runs once per tick of the parent's coroutine. It copies the parent's preformatted
        /// countdown into the open or the unopened label, depending on the award's group.
        /// </summary>
        private void UpdateCountDownTimer()
        {
            if (parentView.thisRound == baseData.newerAward.Group)
            {
                countDownTimerOpen.text = parentView.thisRoundCountDownString + "后开奖";
            }
            else
            {
                countDownTimerUnopen.text = parentView.nextRoundCountDownString  + "后开启";
            }
        }

        //领取
        private void OnClaimClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (this.IsCompleted())
            {
                UISignalManager.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton));
            }
            else
            {
                // Only CompleteType 1 has a claim action; for other types a tap only plays the
                // click sound.
                switch (this.baseData.newerAward.CompleteType)
                {
                    case 1:
                        ShowVedio(() =>
                        {
                            // The reward is reported before the server is asked to record
                            // progress.
                            AllSDKManager.RewardReport("rewardSuccess", "xinRenFuLi");
                            DoTaskResult(true, 1);
                        }, () =>
                        {
                            DoTaskResult(false, 1);
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// A failed or cancelled video is ignored, so progress and label stay unchanged. On
        /// success, local state changes only inside the server callback, so nothing moves until the
        /// server answers.
        /// </summary>
        private void DoTaskResult(bool isSuccess, int completeType)
        {
            if (isSuccess)
            {
                MessageManager.Instance.SendNewerAwardDrawMsg(baseData.awardID, () =>
                {
                    // Local copy of the server count: with 4 of 5 it becomes 5 of 5, and
                    // GetButtonDisplayString then returns the participate text.
                    baseData.completedTimes++;
                    RefreshBtnDisplayText();
                    switch (completeType)
                    {
                        case 1:
                            {
                                // Only video tasks add to TotalAdsWatched; types 2 to 4 change
                                // nothing here.
                                Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
                                break;
                            }
                        case 2:
                            {
                                break;
                            }
                        case 3:
                            {
                                break;
                            }
                        case 4:
                            {
                                break;
                            }
                    }
                    // Lets the server-gift entry icon refresh after progress changes.
                    Singleton<ActivitySignalManager>.Instance.ViewSignalManager.ServerGiftIconSignal.Dispatch();
                });
            }
        }

        /// <summary>
        /// When BallModel reports that ads are off, successAction runs at once, so the task
        /// completes without a video. When no video is ready, it logs and reloads and neither
        /// callback runs, so the player has to tap again.
        /// </summary>
        private void ShowVedio(Action successAction, Action failAction)
        {
            if (Singleton<BallModel>.Instance.IsNotShowAD())
            {
                successAction();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(successAction, failAction);
            }
            else
            {
                LogManager.LogWarning("isVideoNotReady");
                IdiomSDKManager.reloadVideo();
            }
        }

        private void OnUnOpenClick()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        }

        private void OnDestroy()
        {
            parentView.RefreshCountDownTime -= UpdateCountDownTimer;
        }

    }
}
