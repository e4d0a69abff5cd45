/*
 * Runs callbacks once per reset point of server time, such as a fixed time of day. AddObserver
 * parses a time string into a one-element WeekTimeSpanOfDayArray, stamps the callback with a
 * last-refresh time, and stores both under a generated GUID that it returns to the caller. Tick
 * must be called repeatedly. For every valid observer it asks CentreServerSystemTimeManager
 * whether a reset has passed since each action's last refresh, then fires the action and restamps
 * it. The two query methods read the same stamps to report a pending reset time or interval, and
 * logout empties every action list.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class CentreServerDailyRefreshTimeManager
    {
        /// <summary>
        /// Per-observer state: the reset times to watch and the callbacks that share them.
        /// </summary>
        public class RefreshData
        {
            /// <summary>
            /// Callbacks sharing these reset times; each keeps its own LastRefreshTime, so one
            /// firing does not restamp the others.
            /// </summary>
            public List<RefreshAction> ActionPairs;
            public bool IsDaily;
            public WeekTimeSpanOfDayArray TimeSpans;

            /// <summary>
            /// Tick and both query methods skip entries where either collection is null.
            /// </summary>
            public bool Valid
            {
                get { return TimeSpans != null && ActionPairs != null; }
            }

            /// <summary>
            /// Empties the callbacks but keeps TimeSpans, so the entry stays Valid yet Tick finds
            /// nothing to fire.
            /// </summary>
            public void OnHumanLogout()
            {
                ActionPairs.Clear();
            }

            public class RefreshAction
            {
                /// <summary>
                /// Server time of this action's last firing, or of its registration; every reset
                /// check compares against it.
                /// </summary>
                public long LastRefreshTime;
                public Action Action;
            }
        }

        /// <summary>
        /// Keyed by the GUID string AddObserver returns; the query methods take that same string as
        /// observerName.
        /// </summary>
        private readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();

        public void OnLoadTable()
        {
        }

        public void OnHumanLogout()
        {
            foreach (var kvp in _observers)
            {
                kvp.Value.OnHumanLogout();
            }
        }

        /// <summary>
        /// timeString must be in TimeSpan.Parse format, e.g. "00:00:03"; a malformed string throws
        /// from TimeSpan.Parse before anything is stored. Passing int.MaxValue, the default, for
        /// lastRefreshTime means the stamp is taken from the current server time at registration.
        /// </summary>
        public string AddObserver(string timeString, Action refreshAction, long lastRefreshTime = int.MaxValue)
        {
            var guid = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            // A ServerTime of int.MaxValue is treated as not yet set; registering then logs an
            // error and returns null instead of a GUID.
            if (int.MaxValue == ManagerMediator.CentreServerSystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }
            long lastTime = int.MaxValue != lastRefreshTime ? lastRefreshTime : ManagerMediator.CentreServerSystemTimeManager.ServerTime;
            var startTime = TimeSpan.Parse(timeString);
            // A single reset time of day; the weekly wrapper receives this one-element array.
            var timeSpanOfDayArray = new TimeSpanOfDayArray(new List<TimeSpanOfDayArrayElement>
            {
                new TimeSpanOfDayArrayElement
                {
                    TimeSpan = startTime,
                    Valid = true
                }
            });
            var action = new RefreshData.RefreshAction
            {
                LastRefreshTime = lastTime,
                Action = refreshAction
            };
            // If the GUID is already present, the reset times are replaced and the action is
            // appended to that entry's list.
            if (!_observers.ContainsKey(guid))
            {
                _observers.Add(guid, new RefreshData
                {
                    TimeSpans = new WeekTimeSpanOfDayArray(timeSpanOfDayArray),
                    ActionPairs = new List<RefreshData.RefreshAction> { action }
                });
            }
            else
            {
                _observers[guid].TimeSpans = new WeekTimeSpanOfDayArray(timeSpanOfDayArray);
                _observers[guid].ActionPairs.Add(action);
            }
            return guid;
        }

        public string AddZeroObserver(Action refreshAction, long lastRefreshTime = int.MaxValue)
        {
            // Fixed reset three seconds past midnight ("00:00:03" parses to 0 h 0 min 3 s).
            return AddObserver("00:00:03", refreshAction, lastRefreshTime);
        }

        /// <summary>
        /// For each element and each action, the element's IsWeek flag selects the NeedReset
        /// overload: weekly elements also pass their WeekDay, daily ones pass only the time of day.
        /// </summary>
        public void Tick()
        {
            foreach (var kvp in _observers)
            {
                if (!kvp.Value.Valid)
                {
                    continue;
                }
                
                foreach (var timeSpanOfDayArrayElement in kvp.Value.TimeSpans.Elements)
                {
                    foreach (var refreshAction in kvp.Value.ActionPairs)
                    {
                        if (timeSpanOfDayArrayElement.IsWeek && !ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpanOfDayArrayElement.WeekDay, timeSpanOfDayArrayElement.TimeSpan, refreshAction.LastRefreshTime))
                        {
                            continue;
                        }
                        if (!timeSpanOfDayArrayElement.IsWeek && !ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpanOfDayArrayElement.TimeSpan, refreshAction.LastRefreshTime))
                        {
                            continue;
                        }
                        // The stamp below is updated only after the callback returns.
                        refreshAction.Action();
                        // Restamping with the current server time makes later checks measure from
                        // this firing.
                        refreshAction.LastRefreshTime = ManagerMediator.CentreServerSystemTimeManager.ServerTime;
                    }
                }
            }
        }

        /// <summary>
        /// 返回上次刷新时间，但是最小值不小于上次刷新时间
        /// </summary>
        public long GetNextRefreshTime(string observerName)
        {
            RefreshData refreshData;
            // Unknown names and invalid entries report int.MaxValue, the same value returned when
            // no reset is pending.
            if (!_observers.TryGetValue(observerName, out refreshData) || !refreshData.Valid)
            {
                return int.MaxValue;
            }
            // For each reset time, GetLastResetTime gives the latest reset. It is returned as soon
            // as any action was stamped before it and it already lies before the current server
            // time, meaning a reset that action has not yet caught up with.
            foreach (var timeSpanOfDayArrayElement in refreshData.TimeSpans.Elements)
            {
                var lastResetTime = ManagerMediator.CentreServerSystemTimeManager.GetLastResetTime(timeSpanOfDayArrayElement.TimeSpan);
                foreach (var refreshAction in refreshData.ActionPairs)
                {
                    if (lastResetTime > refreshAction.LastRefreshTime && lastResetTime < ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                    {
                        return lastResetTime;
                    }   
                }
            }
            return int.MaxValue;
        }

        /// <summary>
        /// Same search as GetNextRefreshTime but with today's reset time: elements whose
        /// TryGetTodayResetTime fails are skipped, and a match returns GetCurrentTimeToTargerTime
        /// for that reset.
        /// </summary>
        public long GetNextRefreshIntervalTime(string observerName)
        {
            RefreshData refreshData;
            if (!_observers.TryGetValue(observerName, out refreshData) || !refreshData.Valid)
            {
                return int.MaxValue;
            }
            foreach (var timeSpanOfDayArrayElement in refreshData.TimeSpans.Elements)
            {
                long todayResetTime;
                if (!ManagerMediator.CentreServerSystemTimeManager.TryGetTodayResetTime(timeSpanOfDayArrayElement.TimeSpan, out todayResetTime))
                {
                    continue;
                }
                foreach (var refreshAction in refreshData.ActionPairs)
                {
                    if (todayResetTime > refreshAction.LastRefreshTime && todayResetTime < ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                    {
                        return ManagerMediator.CentreServerSystemTimeManager.GetCurrentTimeToTargerTime(todayResetTime);
                    }
                }
            }
            // With no match, the interval is measured to the first element's time of day instead.
            return ManagerMediator.CentreServerSystemTimeManager.GetCurrentTimeToTargerTime(ContainerUtils.First<WeekTimeSpanOfDayArrayElement>(refreshData.TimeSpans.Elements).TimeSpan);
        }
    }
}
