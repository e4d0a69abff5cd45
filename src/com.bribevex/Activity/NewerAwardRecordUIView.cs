/*
 * Lists the player's past newcomer award records. When the view is shown, it builds the list from
 * ImportedActivityModel's AwardRecordWraps and starts the panel's Tween. The row prefab loads
 * asynchronously, so the list changes only inside the load callback. There the old rows are
 * destroyed, and then either the empty-state object or one RecordElementView per record is shown.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class NewerAwardRecordUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel")]
        public Transform Panel;
        [AutoUIInject("Panel/Clsoe")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/No")]
        public GameObject NoRecord;
        [AutoUIInject("Panel/ScrollView")]
        public GameObject RecordsScrollView;
        [AutoUIInject("Panel/ScrollView/Viewport/Content")]
        public Transform RecordContent;
      
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            GenerateRecordView();
            Panel.GetComponent<Tween>().PerformActing();
        }

        private void LoadRecordList()
        {
      
        }

        /// <summary>
        /// If the prefab fails to load, nothing is cleared or added and the previous rows remain.
        /// </summary>
        private void GenerateRecordView()
        {
            GameObject recordElementView = null;
            RInstancePrefabLoader.Load(ImportedActivityModel.NewComerAwardRecordElementViewResourcesPath, true, null, (bool isOK, UnityEngine.Object resultObject) =>
                    {
                        if (isOK)
                        {
                            recordElementView = resultObject as GameObject;
                            // Destroy takes effect at the end of the frame, so childCount stays
                            // fixed during this loop and every old row is visited.
                            for (int i = 0; i < RecordContent.childCount; i++)
                            {
                                GameObject.Destroy(RecordContent.GetChild(i).gameObject);
                            }
                            // With zero records only NoRecord is shown and the scroll view is
                            // hidden; otherwise it is the reverse.
                            if (Common.Singleton<ImportedActivityModel>.Instance.serverActivityData.AwardRecordWraps.Count == 0)
                            {
                                GameObjectHelper.SetActiveSilent(NoRecord, true);
                                GameObjectHelper.SetActiveSilent(RecordsScrollView, false);
                                return;
                            }
                            GameObjectHelper.SetActiveSilent(NoRecord, false);
                            GameObjectHelper.SetActiveSilent(RecordsScrollView, true);
                            foreach (AwardRecordWrap record in Common.Singleton<ImportedActivityModel>.Instance.serverActivityData.AwardRecordWraps)
                            {
                                AutoInjectUI.TouchAutoInjectUI<RecordElementView>(GameObjectHelper.Instantiate(recordElementView, RecordContent)).Initialize(this, record);
                            }
                        }
                    });
        }
    }
}
