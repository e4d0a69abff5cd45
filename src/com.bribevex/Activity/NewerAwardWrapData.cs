/*
 * Holds the data used by the newcomer award screens. NewerAwardWrap pairs an award table row with
 * the player's completed count. AwardRecordWrap stores an award id with its end time as text.
 */
using System;
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    [Serializable]
    public class NewerAwardWrap
    {
        public int awardID;

        /// <summary>
        /// Left out of serialization, so a deserialized wrap carries only awardID and
        /// completedTimes, and newerAward is null.
        /// </summary>
        [NonSerialized]//无需跨服 保存 或 网络传输
        public TableTemplateNewerAward newerAward;

        public int completedTimes = 0;
        public NewerAwardWrap() { }
        public NewerAwardWrap(TableTemplateNewerAward newerAward)
        {
            awardID = newerAward.TemplateId;
            this.newerAward = newerAward;
            completedTimes = 0;
        }

        /// <summary>
        /// NewerAwardUIView uses this overload, passing the count taken from the server's drawData.
        /// </summary>
        public NewerAwardWrap(TableTemplateNewerAward newerAward, int progress)
        {
            awardID = newerAward.TemplateId;
            this.newerAward = newerAward;
            completedTimes = progress;

        }
        

        public void Reset()
        {
            completedTimes = 0;
        }
    }

    [Serializable]
    public class AwardRecordWrap
    {
        public int awardID;
        public string endTime;

        public AwardRecordWrap() { }
        public AwardRecordWrap(int awardID, string endTime)
        {
            this.awardID = awardID;
            this.endTime = endTime;
        }

        /// <summary>
        /// Turns a millisecond server timestamp into a DateTime string in the current culture's
        /// format. RecordElementView reads it back with DateTime.Parse, so both steps depend on the
        /// same culture.
        /// </summary>
        public AwardRecordWrap(int awardID, long endTime)
        {
            this.awardID = awardID;  
            this.endTime = SystemTimeManager.ConvertUTCDateTime(endTime).ToString();
        }
    }
}
