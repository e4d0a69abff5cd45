/*
 * Builds single-task TaskQueues for delays, loops and per-frame actions and starts each one
 * immediately. Each queue gets a GUID from the generator and is added to the inherited object
 * manager. When a group name is given, the queue is also indexed under that name. StopGroup
 * destroys every queue of a group, while DestroyObjectReally and Destroy keep the group index in
 * step with queues leaving the manager.
 */
using System;
using IFix.Core;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    public class TaskQueueManager : ObjectManager<TaskQueue>
    {
        /// <summary>
        /// Maps a group name to queue GUIDs; the constructor flag permits duplicate values under
        /// one key.
        /// </summary>
        private readonly MultiDictionary<string, ulong> _groupDictionary = new MultiDictionary<string, ulong>(true);

        #region unity

        public void DelayActionAfterFrames(Action end, string groupName = null)
        {
            // 0.02 s in time mode ends on the second tick at 60 fps: 0.0167 s is not enough, but
            // 0.0333 s exceeds 0.02.
            DelayAction(end, 0.02f, groupName);
        }

        [IDTag(0)]
        public void DelayAction(Action end, float delayTimeInSeconds, string groupName = null)
        {
            // A zero or negative delay runs end synchronously and creates no queue.
            if (delayTimeInSeconds <= 0)
            {
                if (end != null)
                {
                    end();
                }
                return;
            }
            Create(groupName).AddTaskQueue(null, null, end, null, delayTimeInSeconds).Start();
        }

        [IDTag(3)]
        public void DelayAction(Action end, Func<bool> isEnd, string groupName = null)
        {
            // The predicate is evaluated right away; if it already holds, end runs now and no
            // queue is made.
            if (isEnd())
            {
                if (end != null)
                {
                    end();
                }
                return;
            }
            Create(groupName).AddTaskQueue(null, null, end, isEnd).Start();
        }

        [IDTag(1)]
        public void DelayAction(Action start, Action end, float delayTimeInSeconds, string groupName = null)
        {
            if (delayTimeInSeconds <= 0)
            {
                if (start != null)
                {
                    start();
                }
                if (end != null)
                {
                    end();
                }
                return;
            }
            Create(groupName).AddTaskQueue(start, null, end, null, delayTimeInSeconds).Start();
        }

        [IDTag(2)]
        public TaskQueue DelayAction(Action start, Action end, Func<bool> isEnd, string groupName = null)
        {
            // When the predicate already holds, start and then end run synchronously and null is
            // returned. Otherwise the started queue is returned so the caller can keep it.
            if (isEnd())
            {
                if (start != null)
                {
                    start();
                }
                if (end != null)
                {
                    end();
                }
                return null;
            }
            var taskQueue = Create(groupName).AddTaskQueue(start, null, end, isEnd);
            taskQueue.Start();
            return taskQueue;
        }

        [IDTag(1)]
        public void LoopAction(Action action, float totalTimeInSeconds, bool doActionFirst = true, string groupName = null)
        {
            // A non-positive period is rejected with an error log before action runs even once.
            if (totalTimeInSeconds <= 0)
            {
                LogManager.LogError("循环时间不能小于等于0");
                return;
            }
            if (doActionFirst)
            {
                action();
            }
            // Each pass uses a fresh queue whose end callback runs action and schedules the next
            // pass. The loop therefore goes on until that pending queue is destroyed, for example
            // by StopGroup with the same group name.
            Create(groupName).AddTaskQueue(null, end: delegate
            {
                action();
                LoopAction(action, totalTimeInSeconds, false, groupName);
            }, totalTimeInSeconds: totalTimeInSeconds).Start();
        }

        [IDTag(0)]
        public void LoopAction(Action action, Func<float> getTotalTimeInSeconds, bool doActionFirst = true, string groupName = null, int times = -1)
        {
            if (doActionFirst)
            {
                if (action != null)
                {
                    action();
                }
                // Stopping goes through StopGroup, so with a null or empty groupName nothing is
                // destroyed and only the return ends the loop.
                if (times != -1 && --times <= 0)
                {
                    StopGroup(groupName);
                    return;
                }
            }
            Create(groupName).AddTaskQueue(null, end: delegate
            {
                if (action != null)
                {
                    action();
                }
                if (times != -1 && --times <= 0)
                {
                    StopGroup(groupName);
                    return;
                }
                // The interval is re-read from getTotalTimeInSeconds on every pass, and the
                // decremented times is passed on.
                LoopAction(action, getTotalTimeInSeconds, false, groupName, times);
            }, totalTimeInSeconds: getTotalTimeInSeconds()).Start();
        }
        #endregion

        [IDTag(0)]
        public void TickAction(Action<float> tick, Action end, float totalTimeInSeconds, string groupName = null)
        {
            // tick receives each frame's delta until the duration passes, then end runs.
            Create(groupName).AddTaskQueue(null, tick, end, null, totalTimeInSeconds).Start();
        }

        [IDTag(1)]
        public void TickAction(Action<float> tick, Action end, Func<bool> isEnd, string groupName = null)
        {
            Create(groupName).AddTaskQueue(null, tick, end, isEnd).Start();
        }

        #region create

        [IDTag(1)]
        public TaskQueue Create(string groupName = null)
        {
            var guid = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.TaskQueue);
            // The public overload only supplies a new GUID of type TaskQueue.
            return Create(guid, groupName);
        }

        #endregion

        #region util

        [IDTag(0)]
        private TaskQueue Create(ulong guid, string groupName)
        {
            var taskQueue = new TaskQueue(guid, groupName);
            Add(taskQueue);
            // Null or empty names are not indexed, so such queues cannot be reached through
            // StopGroup.
            if (!string.IsNullOrEmpty(groupName))
            {
                _groupDictionary.Add(groupName, taskQueue.Guid);
            }
            return taskQueue;
        }
        #endregion

        public void StopGroup(string groupName)
        {
            if (string.IsNullOrEmpty(groupName) || !_groupDictionary.ContainsKey(groupName))
            {
                return;
            }
            // The GUIDs are copied to an array first, since destruction can go through
            // DestroyObjectReally, which removes entries from this same multi-dictionary.
            var taskQueueGuids = ContainerUtils.ToArray<ulong>(_groupDictionary[groupName]);
            if (taskQueueGuids == null)
            {
                return;
            }
            for (var i = taskQueueGuids.Length - 1; i >= 0; --i)
            {
                DestroyObject(taskQueueGuids[i]);
            }
            // Drops whatever is still stored under the name after the queues are destroyed.
            _groupDictionary.Remove(groupName);
        }

        protected override void DestroyObjectReally(TaskQueue obj)
        {
            // Removes the queue's GUID from the group index before the base teardown, so the index
            // holds no entries for queues that are gone.
            if (!string.IsNullOrEmpty(obj.GroupName) && _groupDictionary.Contains(obj.GroupName, obj.Guid))
            {
                _groupDictionary.Remove(obj.GroupName, obj.Guid);
            }
            base.DestroyObjectReally(obj);
        }

        public override void Destroy()
        {
            _groupDictionary.Clear();
            base.Destroy();
        }
    }
}
