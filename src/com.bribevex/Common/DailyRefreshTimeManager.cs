/*
 * Keeps refresh callbacks that should run once each time a set time of day, or a weekday and time,
 * passes. AddObserver stores each callback under a newly generated id, with the current server
 * time as its baseline unless one is given. Tick is meant to be called repeatedly: it asks
 * SystemTimeManager whether a reset point has passed since a callback's last run, runs it, and
 * records the server time. Registering needs server time to be set, so it belongs after login.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class DailyRefreshTimeManager
    {
        /// <summary>
        /// Maps each generated observer id to its times and callbacks.
        /// </summary>
        private readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();

        public void OnLoadTable()
        {
        }

        /// <summary>
        /// Empties each observer's callback list but keeps the entry, so Valid stays true and Tick
        /// has nothing to run for it.
        /// </summary>
        public void OnHumanLogout()
        {
            foreach (var pair in _observers)
            {
                pair.Value.OnHumanLogout();
            }
        }

        /// <summary>
        /// Returns the new id, or null while server time is still the int.MaxValue sentinel. A
        /// lastRefreshTime of int.MaxValue means "now", so the callback first fires at the next
        /// reset point after registration.
        /// </summary>
        public string AddObserver(string timeString, Action refreshAction, long lastRefreshTime = int.MaxValue)
        {
            string key = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            if (int.MaxValue == ManagerMediator.SystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }

            var lastTime = int.MaxValue != lastRefreshTime ? lastRefreshTime : ManagerMediator.SystemTimeManager.ServerTime;
            // TimeSpan.Parse throws on malformed text; "06:30:00" gives 6 hours 30 minutes.
            TimeSpan ts = TimeSpan.Parse(timeString);
            TimeSpanOfDayArray timeSpans = new TimeSpanOfDayArray(new List<TimeSpanOfDayArrayElement>
            {
                new TimeSpanOfDayArrayElement
                {
                    TimeSpan = ts,
                    Valid = true
                }
            });
            RefreshData.RefreshAction newAction = new RefreshData.RefreshAction
            {
                LastRefreshTime = lastTime,
                Action = refreshAction
            };
            // Each call generates a fresh key, so the add branch is the usual path.
            if (!_observers.ContainsKey(key))
            {
                _observers.Add(key, new RefreshData
                {
                    TimeSpans = new WeekTimeSpanOfDayArray(timeSpans),
                    ActionPairs = new List<RefreshData.RefreshAction>
                    {
                        newAction
                    }
                });
            }
            else
            {
                _observers[key].TimeSpans = new WeekTimeSpanOfDayArray(timeSpans);
                _observers[key].ActionPairs.Add(newAction);
            }
            return key;
        }

        public string AddZeroObserver(Action refreshAction, long lastRefreshTime = int.MaxValue)
        {
            return AddObserver("00:00:00", refreshAction, lastRefreshTime);
        }

        /// <summary>
        /// Checks every time element against every callback, using the weekday overload of
        /// NeedReset when the element is weekly. Stamping the time after the callback means a
        /// callback that throws is not stamped.
        /// </summary>
        public void Tick()
        {
            foreach (var pair in _observers)
            {
                if (pair.Value.Valid)
                {
                    foreach (WeekTimeSpanOfDayArrayElement element in pair.Value.TimeSpans.Elements)
                    {
                        foreach (var action in pair.Value.ActionPairs)
                        {
                            if (element.IsWeek && !ManagerMediator.SystemTimeManager.NeedReset(element.WeekDay, element.TimeSpan, action.LastRefreshTime))
                            {
                                continue;
                            }

                            if (!element.IsWeek && !ManagerMediator.SystemTimeManager.NeedReset(element.TimeSpan, action.LastRefreshTime))
                            {
                                continue;
                            }

                            action.Action();
                            action.LastRefreshTime = ManagerMediator.SystemTimeManager.ServerTime;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns int.MaxValue for an unknown or invalid id. If today's reset time falls after a
        /// callback's last run but before now, it returns the interval to that time. Otherwise it
        /// returns the interval to the first element's time of day.
        /// </summary>
        public long GetNextRefreshIntervalTime(string observerName)
        {
            if (!_observers.TryGetValue(observerName, out var refreshData) || !refreshData.Valid)
            {
                return int.MaxValue;
            }

            foreach (var element in refreshData.TimeSpans.Elements)
            {
                if (ManagerMediator.SystemTimeManager.TryGetTodayResetTime(element.TimeSpan, out var todayResetTime))
                {
                    foreach (var actionP in refreshData.ActionPairs)
                    {
                        if (todayResetTime > actionP.LastRefreshTime && todayResetTime < ManagerMediator.SystemTimeManager.ServerTime)
                        {
                            return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargerTime(todayResetTime);
                        }
                    }
                }
            }

            return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargerTime(ContainerUtils.First(refreshData.TimeSpans.Elements).TimeSpan);
        }

        public class RefreshData
        {
            public bool IsDaily = false;
            public List<RefreshAction> ActionPairs;
            public WeekTimeSpanOfDayArray TimeSpans;

            public bool Valid
            {
                // Only null lists count as invalid; empty lists still count as valid.
                get { return TimeSpans != null && ActionPairs != null; }
            }

            public void OnHumanLogout()
            {
                ActionPairs.Clear();
            }


            public class RefreshAction
            {
                /// <summary>
                /// Server time of the last run; NeedReset compares reset points against it.
                /// </summary>
                public long LastRefreshTime;
                public Action Action;
            }
        }
    }
}
