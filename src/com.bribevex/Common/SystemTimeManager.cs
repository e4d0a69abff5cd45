/*
 * Keeps a millisecond server clock that starts at device UTC time, can be overwritten through
 * ServerTime, and is advanced by Tick together with a separate run-time counter. Day and reset
 * checks turn epoch milliseconds into local dates, so day boundaries follow the device time zone.
 * The reset helpers all build on TryGetTodayResetTime and GetLastResetTime.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 系统时间: 服务器时间(毫秒, 未收到服务器时间前取设备时间)随游戏时间前进, 以及本地日期的换算
    /// </summary>
    public class SystemTimeManager
    {
        private const long MillisecondsOfDay = 86400000L;
        private static readonly DateTime s_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A double, so per-frame fractions of a millisecond add up instead of being cut off on
        /// each Tick.
        /// </summary>
        private double _serverTime = (DateTime.UtcNow - s_Epoch).TotalMilliseconds;
        private double _runTimeInSeconds;

        public DateTime StartTime { get; } = DateTime.Now;

        /// <summary>服务器时间(毫秒)</summary>
        public long ServerTime
        {
            get { return (long)_serverTime; }
            set { _serverTime = value; }
        }

        public void Tick(float deltaTimeInSecond)
        {
            _runTimeInSeconds += deltaTimeInSecond;
            // Example: 60 ticks of 0.016 s add 960 ms.
            _serverTime += deltaTimeInSecond * 1000d;
        }

        public long GetCurrentRunTimeBySeconds()
        {
            return (long)_runTimeInSeconds;
        }

        public static DateTime ConvertUTCDateTime(long milliseconds)
        {
            return s_Epoch.AddMilliseconds(milliseconds).ToLocalTime();
        }

        private static long ToMilliseconds(DateTime localTime)
        {
            return (long)(localTime.ToUniversalTime() - s_Epoch).TotalMilliseconds;
        }

        /// <summary>秒数 → "时:分:秒"</summary>
        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            // Example: 3725 seconds gives 01:02:05; hours do not wrap at 24, so 90000 gives
            // 25:00:00.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
        }

        public long GetStartTimeOfThisDay(long milliseconds)
        {
            return ToMilliseconds(ConvertUTCDateTime(milliseconds).Date);
        }

        public bool IsToday(long milliseconds)
        {
            return ConvertUTCDateTime(milliseconds).Date == ConvertUTCDateTime(ServerTime).Date;
        }

        /// <summary>从time那天到今天经过的天数</summary>
        public int GetDaysBetween1And2(long milliseconds)
        {
            // Counts local calendar dates, not elapsed time: 23:59 yesterday to 00:01 today counts
            // as 1 day.
            return (int)(ConvertUTCDateTime(ServerTime).Date - ConvertUTCDateTime(milliseconds).Date).TotalDays;
        }

        /// <summary>今天的刷新时刻(毫秒)</summary>
        public bool TryGetTodayResetTime(TimeSpan time, out long resetTime)
        {
            resetTime = GetStartTimeOfThisDay(ServerTime) + (long)time.TotalMilliseconds;
            return true;
        }

        /// <summary>最近一次已经过去的刷新时刻(毫秒)</summary>
        public long GetLastResetTime(TimeSpan time)
        {
            TryGetTodayResetTime(time, out var resetTime);
            // Example with a 05:00 reset: at 03:00 today's 05:00 is still ahead, so yesterday's
            // 05:00 is returned.
            return resetTime <= ServerTime ? resetTime : resetTime - MillisecondsOfDay;
        }

        /// <summary>上次刷新之后是否又经过了每天的刷新时刻</summary>
        public bool NeedReset(TimeSpan time, long lastRefreshTime)
        {
            return GetLastResetTime(time) > lastRefreshTime;
        }

        /// <summary>上次刷新之后是否又经过了每周weekDay(0为周日)的刷新时刻</summary>
        public bool NeedReset(int weekDay, TimeSpan time, long lastRefreshTime)
        {
            var resetTime = GetLastResetTime(time);
            // Steps back one day at a time from the last daily reset until it falls on the
            // requested weekday; weekDay % 7 makes 7 mean Sunday too.
            while ((int)ConvertUTCDateTime(resetTime).DayOfWeek != weekDay % 7)
            {
                resetTime -= MillisecondsOfDay;
            }
            return resetTime > lastRefreshTime;
        }

        /// <summary>距离下一个time时刻的秒数</summary>
        public long GetCurrentTimeToTargerTime(TimeSpan time)
        {
            // The next occurrence is one day after the last one passed, so just after a reset this
            // returns nearly 86400 seconds.
            return (GetLastResetTime(time) + MillisecondsOfDay - ServerTime) / 1000;
        }

        /// <summary>距离targetTime(毫秒)的秒数</summary>
        public int GetCurrentTimeToTargerTime(long targetTime)
        {
            return (int)((targetTime - ServerTime) / 1000);
        }
    }
}
