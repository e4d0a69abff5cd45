/*
 * Holds activity state that comes from the server. ServerActivityData keeps the newer synthesis
 * award and the award records, and ServerGiftState is the serializable server gift progress. A
 * ServerGiftState is either built fresh, with default tasks and values read from the local game
 * model, or converted from a GCServerGiftInit or GCServerGift message. Both message paths end in
 * Convert, which turns the creation time into a day number, parses each task's type and copies the
 * four task counters into plain fields.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game.Box;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.Game3D.Config;
using com.bribevex.SDK;
using com.bribevex.SDK.generated;

namespace com.bribevex.Activity
{
    public class ServerActivityData
    {
        /// <summary>
        /// 新手合成礼包
        /// </summary>
        public GCNewerAward gcNewerAward;

        /// <summary>
        /// 合成奖励
        /// </summary>
        public List<AwardRecordWrap> AwardRecordWraps;
    }

    [System.Serializable]
    public class ServerGiftState
    {
        /// <summary>
        /// 玩家登陆的天数，这个要注意初始化，服务器没有赋值时要注意兼容处理
        /// </summary>
        public int playerEnteredDay;

        /// <summary>
        /// 玩家已经完成的进度
        /// </summary>
        public int completedProgress;

        /// <summary>
        /// 玩家完成的任务信息
        /// </summary>
        public List<ActivityInfo.ServerDailyTaskData> taskCompleteInfo;

        /// <summary>
        /// 玩家已经领取的ID信息
        /// </summary>
        public List<int> receivedTaskIDs;

        /// <summary>
        /// 记录创角日期
        /// </summary>
        public long createTime = 0;

        /// <summary>
        /// When built from a server message, gameLevel, adsWatched, yuLeCheng and inviteTimes
        /// mirror the curNumber of the matching task entry.
        /// </summary>
        public int gameLevel = 0;

        public int adsWatched = 0;

        public int yuLeCheng = 0;

        public int inviteTimes = 0;

        /// <summary>
        /// Fresh state: day 1, no progress, one zero entry for each of the four task types, and
        /// createTime set to the current server time. It reads ImportedActivityModel's
        /// gameDetailData, so that model must be set up first.
        /// </summary>
        public ServerGiftState()
        {
            playerEnteredDay = 1;
            completedProgress = 0;
            taskCompleteInfo = new List<ActivityInfo.ServerDailyTaskData>();
            taskCompleteInfo.Add(new ActivityInfo.ServerDailyTaskData(DailyTaskType.GARAGE_LEVEL, 0));
            taskCompleteInfo.Add(new ActivityInfo.ServerDailyTaskData(DailyTaskType.INVITE_FRIEND, 0));
            taskCompleteInfo.Add(new ActivityInfo.ServerDailyTaskData(DailyTaskType.VIDEO_VIEW, 0));
            taskCompleteInfo.Add(new ActivityInfo.ServerDailyTaskData(DailyTaskType.YU_LE_CHENG, 0));
            receivedTaskIDs = new List<int>();
            createTime = ManagerMediator.SystemTimeManager.ServerTime;
            gameLevel = Singleton<ImportedActivityModel>.Instance.gameDetailData.GameLevel;
            adsWatched = Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched;
            yuLeCheng = 0;
            inviteTimes = 0;
        }

        public ServerGiftState(GCServerGiftInit gcServerGiftInit)
        {
            Convert(gcServerGiftInit);
        }

        public ServerGiftState(GCServerGift gcServerGift)
        {
            // GCServerGift is copied field by field into a GCServerGiftInit so both message types
            // share Convert.
            GCServerGiftInit gcServerGiftInit = new GCServerGiftInit();
            gcServerGiftInit.rewardNum = gcServerGift.rewardNum;
            gcServerGiftInit.createTime = gcServerGift.createTime;
            gcServerGiftInit.progress = gcServerGift.progress;
            gcServerGiftInit.receivedIds = gcServerGift.receivedIds;
            Convert(gcServerGiftInit);
        }

        private void Convert(GCServerGiftInit gcServerGiftInit)
        {
            // Adds one to GetDaysBetween1And2 of the creation time, so a result of 0 gives day 1.
            playerEnteredDay = ManagerMediator.SystemTimeManager.GetDaysBetween1And2(gcServerGiftInit.createTime) + 1;
            completedProgress = gcServerGiftInit.rewardNum;
            // taskCompleteInfo is the same list as gcServerGiftInit.progress, so the ConvertEnum
            // pass below also updates the entries the switch reads; the switch must stay after
            // that pass.
            taskCompleteInfo = gcServerGiftInit.progress;
            createTime = gcServerGiftInit.createTime;
            receivedTaskIDs = gcServerGiftInit.receivedIds;
            //需要把里面type解析出来
            foreach (var serverDailyTaskData in taskCompleteInfo)
            {
                serverDailyTaskData.ConvertEnum();
            }

            // Counters for task types missing from progress keep their field default of 0, and
            // other types are ignored; a null progress list makes these loops throw.
            foreach (var item in gcServerGiftInit.progress)
            {
                switch (item.dailyTaskType)
                {
                    case DailyTaskType.GARAGE_LEVEL: gameLevel = item.curNumber; break;
                    case DailyTaskType.INVITE_FRIEND: inviteTimes = item.curNumber; break;
                    case DailyTaskType.VIDEO_VIEW: adsWatched = item.curNumber; break;
                    case DailyTaskType.YU_LE_CHENG: yuLeCheng = item.curNumber; break;
                    default: break;
                }
            }
        }
    }
}
