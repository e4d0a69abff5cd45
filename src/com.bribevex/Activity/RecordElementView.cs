/*
 * Fills one row of the award record list. The name and icon come from the TableTemplateNewerAward
 * row for the record's awardID, the end time is shown as stored, and ApologizeTip appears only
 * when that end time has already passed.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
using System;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Activity
{
    public class RecordElementView : AutoInjectUI
    {
        [AutoUIInject("Icon")]
        public Image Icon;
        [AutoUIInject("Name")]
        public LinkImageText Name;
        [AutoUIInject("Tip")]
        public LinkImageText TimeTip;
        [AutoUIInject("Tip1")]
        public LinkImageText ApologizeTip;

        public void Initialize(NewerAwardRecordUIView parentView,AwardRecordWrap baseData)
        {
            TableTemplateNewerAward newAward = ManagerMediator.DataManager.GetTableData<TableTemplateNewerAward>(baseData.awardID);
            // A negative result means endTime is earlier than the current server time converted
            // the same way; an end time one hour ago gives -3600 and marks the row expired.
            bool isExpired = (DateTime.Parse(baseData.endTime) - SystemTimeManager.ConvertUTCDateTime(ManagerMediator.SystemTimeManager.ServerTime)).TotalSeconds < 0;
            GameObjectHelper.SetActiveSilent(ApologizeTip.gameObject, isExpired);
            TimeTip.text = baseData.endTime;
            Name.text = newAward.Name;
            RSpriteLoader.SetSprite(Icon, newAward.IconName);
        }
    }
}
