/*
 * Builds the newcomer award list and runs its countdowns. InitAfterShow reads the server state
 * gcNewerAward and calls RefreshAwardView. That computes today's draw time and the next-round
 * time, collects current-round and next-round awards with their progress, rebuilds the cards and
 * checks the countdown. Once the card prefab loads, a coroutine ticks each second, recomputes the
 * countdown strings and invokes RefreshCountDownTime so every AwardElementView updates. When the
 * relevant time is reached it dispatches NewerAwardSignal, whose mediator listener calls
 * RefreshAwardView again, and the coroutine stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    public class NewerAwardUIView : ActivityBaseUIView
    {
        [AutoUIInject("Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("ShouHuoDiZhi")]
        public EventTriggerListener AddressBtn;

        [AutoUIInject("ChouJiangJiLu")]
        public EventTriggerListener RecordBtn;


        [AutoUIInject("ScrollView")]
        public ScrollRect AwardScrollRect;
        [AutoUIInject("ScrollView/Viewport/Content")]
        public Transform AwardContent;

        /// <summary>
        /// Per-second tick that AwardElementView instances subscribe to. They read the two
        /// countdown strings, so those are set before each call.
        /// </summary>
        public Action RefreshCountDownTime;
        /// <summary>
        /// True while server time is before today's draw time. It decides whether current-round
        /// awards are listed and which deadline ends the countdown.
        /// </summary>
        public bool isCurrentTurnValid;

#pragma warning disable 0414
        public DateTime endTimeFormat;
#pragma warning restore 0414
        public string thisRoundCountDownString;
        public string nextRoundCountDownString;

        public int thisRound;
        public int nextRound;

        private List<NewerAwardWrap> awards = new List<NewerAwardWrap>();

        private Coroutine countDownCoroutine;
        private SystemTimeManager timeManager = ManagerMediator.SystemTimeManager;

        /// <summary>
        /// Server timestamps in milliseconds; they stay -1 until LoadAwardsList runs.
        /// </summary>
        private long openAwardTime = -1;
        private long openNextRoundTime = -1;

        private GCNewerAward newerAwardState;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            newerAwardState = Singleton<ImportedActivityModel>.Instance.serverActivityData.gcNewerAward;
            RefreshAwardView();
        }

        public void RefreshAwardView()
        {
            LoadAwardsList();
            GenerateAwardView();
            CheckCountDownState();
        }

        private void LoadAwardsList()
        {
            int awardOpenTime = ImportedActivityModel.CHOU_JIANG_KAI_JIANG_TIME;
            // Draw time is the start of the day plus the configured hour count in milliseconds; a
            // value of 12 would give the day start plus 43,200,000.
            long comparedTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + awardOpenTime * 3600000L;
            endTimeFormat = SystemTimeManager.ConvertUTCDateTime(comparedTime);
            isCurrentTurnValid = timeManager.ServerTime < comparedTime;
            openAwardTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + awardOpenTime * 3600000L;
            // The next round opens at the next day's start, 86,400,000 ms (24 h) after today's.
            openNextRoundTime = timeManager.GetStartTimeOfThisDay(timeManager.ServerTime) + 86400000;

            InitNewerAwardWraps();
        }

        private void InitNewerAwardWraps()
        {
            thisRound = newerAwardState.round;
            nextRound = newerAwardState.nextRound;
            // Copies the table into a new dictionary, and the loops below iterate that copy.
            Dictionary<int, IData> awardDictionary = new Dictionary<int, IData>(ManagerMediator.DataManager.GetTable<TableTemplateNewerAward>());
            awards.Clear();

            // The first pass adds current-round awards, but only before the draw time; the second
            // pass adds next-round awards. This puts current-round cards first.
            foreach (var e in awardDictionary)
            {
                bool isValid = isCurrentTurnValid
                    && ((TableTemplateNewerAward)e.Value).Group == thisRound;
                if (isValid)
                {
                    int progress = 0;
                    foreach (ActivityInfo.NewerAwardProgress newerAwardProgress in newerAwardState.drawData)
                    {
                        // Progress is the count of the last drawData entry whose id matches this
                        // template, or 0 if none matches.
                        if (newerAwardProgress.id == ((TableTemplateNewerAward)e.Value).TemplateId)
                        {
                            progress = newerAwardProgress.count;
                        }
                    }
                    awards.Add(new NewerAwardWrap((TableTemplateNewerAward)e.Value, progress));
                }
            }

            foreach (var e in awardDictionary)
            {
                if (((TableTemplateNewerAward)e.Value).Group != nextRound)
                    continue;
                int progress = 0;
                foreach (ActivityInfo.NewerAwardProgress newerAwardProgress in newerAwardState.drawData)
                {
                    if (newerAwardProgress.id == ((TableTemplateNewerAward)e.Value).TemplateId)
                    {
                        progress = newerAwardProgress.count;
                    }
                }
                awards.Add(new NewerAwardWrap((TableTemplateNewerAward)e.Value, progress));
            }
        }

        private void GenerateAwardView()
        {
            // Old cards are destroyed before the load starts; their OnDestroy removes them from
            // RefreshCountDownTime.
            if (AwardContent.childCount != 0)
            {
                for (int i = 0; i < AwardContent.childCount; i++)
                {
                    GameObject.Destroy(AwardContent.GetChild(i).gameObject);
                }
            }

            GameObject targetAsset = null;
            RInstancePrefabLoader.Load(ImportedActivityModel.NewComerAwardElementViewResourcesPath, true, null, (bool isOK, UnityEngine.Object resultObject) =>
            {
                if (isOK)
                {
                    targetAsset = resultObject as GameObject;
               
                    foreach (NewerAwardWrap item in awards)
                    {
                        AutoInjectUI.TouchAutoInjectUI<AwardElementView>(GameObjectHelper.Instantiate(targetAsset, AwardContent)).Initialize(this, item);
                    }
                    // Stops any earlier coroutine so repeated refreshes keep a single ticker.
                    if (countDownCoroutine != null)
                        StopCoroutine(countDownCoroutine);
                    countDownCoroutine = StartCoroutine(CountDownTimer());
                }
            });
        }

        private System.Collections.IEnumerator CountDownTimer()
        {
            while (true)
            {
                // Checked before the tick is sent, so cards get no tick once the rebuild signal
                // has gone out.
                if (!CheckCountDownState())
                    break;

                RefreshCountDownTime?.Invoke();
                yield return new WaitForSeconds(1);
            }
        }

        private bool CheckCountDownState()
        {
            // Both remaining times are recomputed on every call; 5,400,000 ms left is passed on as
            // 5400 seconds.
            long timeToThisAward = openAwardTime - timeManager.ServerTime;

            // Before the draw, only reaching openAwardTime ends the countdown; after it, only
            // openNextRoundTime does. The dispatch leads to RefreshAwardView, which recomputes
            // isCurrentTurnValid, so the next check takes the other branch.
            if (timeToThisAward <= 0 && isCurrentTurnValid)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.NewerAwardSignal.Dispatch();
                return false;
            }

            thisRoundCountDownString = SystemTimeManager.GetTimeHourMinuteSecondFormat(timeToThisAward/1000 );
            long timeToNextAward = openNextRoundTime - timeManager.ServerTime;
            if (timeToNextAward <= 0 && !isCurrentTurnValid)
            {
                Singleton<ActivitySignalManager>.Instance.ViewSignalManager.NewerAwardSignal.Dispatch();
                return false;
            }
            nextRoundCountDownString = SystemTimeManager.GetTimeHourMinuteSecondFormat(timeToNextAward/1000);

            return true;
        }
    }
}
