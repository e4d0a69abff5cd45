/*
 * Tracks today's play time in the saved system record. Each Init call clears the total if the last
 * stop time is not today, then adds the run time since the previous call and saves. It opens the
 * anti-addiction UI on the call where the total reaches 90 minutes.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 防沉迷: 每次回到前台时累计当天的游戏时长, 超过上限时提示一次
    /// </summary>
    public class AntiAddictionManager
    {
        private const int OnlineTimeLimitInSeconds = 90 * 60;

        /// <summary>
        /// A value of -1 means there was no earlier call in this run, so the first Init adds no
        /// time.
        /// </summary>
        private long _lastRunTimeInSeconds = -1;

        public void Init()
        {
            var system = ManagerMediator.GameRecord.System;
            var timeManager = ManagerMediator.SystemTimeManager;
            if (!timeManager.IsToday(system.StopTime))
            {
                system.TodayOnlineTime = 0;
            }
            var runTime = timeManager.GetCurrentRunTimeBySeconds();
            // Captured before adding, so the UI opens only on the crossing call. For example, 5350
            // s plus 100 s gives 5450 s, which is at least 5400 s, so the UI opens; later calls
            // see wasOver as true.
            var wasOver = system.TodayOnlineTime >= OnlineTimeLimitInSeconds;
            if (_lastRunTimeInSeconds >= 0)
            {
                system.TodayOnlineTime += (int)(runTime - _lastRunTimeInSeconds);
            }
            _lastRunTimeInSeconds = runTime;
            // The stop time is refreshed on every call, so the next day check compares against the
            // latest save.
            system.StopTime = timeManager.ServerTime;
            ManagerMediator.GameRecord.SaveSystem();

            if (!wasOver && system.TodayOnlineTime >= OnlineTimeLimitInSeconds)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.AntiAddiction,
                });
            }
        }
    }
}
