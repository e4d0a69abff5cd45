/*
 * Runs tasks one after another while reporting a smoothed progress value. Tasks are appended with
 * AddTaskQueue, and Start begins the head task at index 0. The owner must then call Tick each
 * frame; Tick advances the head task, ends and removes it once it reports done, and starts the
 * next. ProcessedPercent climbs by a fixed step per tick but never past the share of the queue
 * that will be done after the current task, so it can lag the real work. When no tasks remain and
 * ProcessedPercent reaches 1, the queue flags itself for destruction and calls EndSignal.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using IFix.Core;

namespace com.bribevex.Common
{
    public class TaskQueue : GuidObject
    {
        /// <summary>
        /// 正在处理的任务的下标
        /// </summary>
        private const int ProcessingActionIndex = 0;
        /// <summary>
        /// 进度的时间最短也得进行0.5秒
        /// </summary>
        private const float MinProcessTimeInSeconds = 0.5f;
        /// <summary>
        /// 进度的最大速度
        /// </summary>
        private const float MaxProcessSpeedInSeconds = 4.0f;
        /// <summary>
        /// 进度的最小速度，该速度为了让进度每一步不一样，多些生动
        /// </summary>
        private const float MinProcessSpeedInSeconds = 0.8f;
        /// <summary>
        /// 进度的加速
        /// </summary>
        private const float ProcessSpeedGrowthInSeconds = 0.4f;
        /// <summary>
        /// 每帧进度的增量
        /// </summary>
        private const float ProcessStepPerTick = 0.034f;

        /// <summary>
        /// 队列结束时的回调
        /// </summary>
        public Action EndSignal;

        /// <summary>
        /// 是否已经开始队列
        /// </summary>
        private bool _isStarting;

        /// <summary>
        /// 暂停进度线程
        /// </summary>
        private bool _pause;

        /// <summary>
        /// 当前队列长度
        /// </summary>
        private int _queueTotalSize;

        /// <summary>
        /// 处理中的任务
        /// </summary>
        private readonly List<Task> _actions = new List<Task>();

        /// <summary>
        /// 任务队列的名称，允许同个任务多个队列
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// 队列总时长
        /// </summary>
        public float TotalTimeInSeconds { get; private set; }

        /// <summary>
        /// 已完成的进度百分比
        /// </summary>
        public float ProcessedPercent { get; private set; }

        /// <summary>
        /// 正在处理的任务
        /// </summary>
        private Task _processingTask
        {
            // Head of the list, or null once every task has been removed; Start and TickProcess
            // read null as nothing to run.
            get { return _actions.Count > 0 ? _actions[ProcessingActionIndex] : null; }
        }

        /// <summary>
        /// 队列真实的进度百分比
        /// </summary>
        private float QueueProcessPercent
        {
            // Fraction of tasks already removed. Example: 4 added and 1 left gives 1 - 1/4 = 0.75.
            // An empty total counts as finished (1).
            get { return _queueTotalSize <= 0 ? 1 : 1 - MathUtils.SafeDivideFloat(_actions.Count, _queueTotalSize); }
        }

        /// <summary>
        /// 当前任务完成后的进度百分比
        /// </summary>
        private float QueueProcessPercentEnd
        {
            // Fraction done once the head task finishes, used as the cap for ProcessedPercent.
            // Example: 4 added and 3 left gives 1 - 2/4 = 0.5; with no tasks left the cap is 1.
            get { return _queueTotalSize <= 0 || _actions.Count <= 0 ? 1 : 1 - (_actions.Count - 1.0f) / _queueTotalSize; }
        }

        public TaskQueue(ulong guid, string groupName = null) : base(guid)
        {
            GroupName = groupName;
        }

        #region interface

        [IDTag(0)]
        public TaskQueue AddTaskQueue(Task task)
        {
            // A null task is ignored and null is returned instead of this queue, which ends a call
            // chain.
            if (task == null)
            {
                return null;
            }

            _actions.Add(task);
            // Counts every task ever added and is never decreased, so removing finished tasks
            // raises both progress fractions.
            ++_queueTotalSize;
            TotalTimeInSeconds += task.TotalTimeInSeconds;
            // The back-reference lets the task skip its callbacks once this queue is flagged for
            // destruction.
            task.TaskQueue = this;
            return this;
        }

        [IDTag(1)]
        public TaskQueue AddTaskQueue(Action start, Action<float> tick = null, Action end = null, Func<bool> isEnd = null, float totalTimeInSeconds = 0)
        {
            // A non-null isEnd selects the predicate-based Task. Otherwise the task ends by
            // elapsed time, which with the default of 0 means on the first tick with a positive
            // delta.
            return AddTaskQueue(isEnd != null ? new Task(start, tick, end, isEnd) : new Task(start, tick, end, totalTimeInSeconds));
        }

        [IDTag(2)]
        public TaskQueue AddTaskQueue(Action start, float totalTimeInSeconds)
        {
            return AddTaskQueue(new Task(start, null, null, totalTimeInSeconds));
        }

        public void PauseOrRestart(bool isPause = false)
        {
            // While paused, Tick returns early, so neither progress nor time-based tasks advance.
            _pause = isPause;
        }

        /// <summary>
        /// 开始队列
        /// </summary>
        public void Start(Action endAction = null)
        {
            // Also called by TickProcess to start each following task. Then endAction is null, so
            // EndSignal is kept, and ProcessedPercent is reset to the real fraction, which equals
            // the cap it was held to.
            if (IsNeedDestroy)
            {
                return;
            }

            _isStarting = true;
            // Raises the summed task time to at least 0.5 s.
            TotalTimeInSeconds = Math.Max(TotalTimeInSeconds, MinProcessTimeInSeconds);
            ProcessedPercent = QueueProcessPercent;

            if (endAction != null)
            {
                EndSignal = endAction;
            }

            if (_processingTask != null)
            {
                _processingTask.Start();
            }
        }

        public override void Tick(float deltaTimeInSecond)
        {
            // Exceptions from either step are logged here, so they do not leave Tick.
            try
            {
                if (!_isStarting || IsNeedDestroy || _pause)
                {
                    return;
                }
                // Progress moves before the task runs, so the cap in TickPercent reflects the task
                // list as it stood before this tick's removal.
                TickPercent(deltaTimeInSecond);
                TickProcess(deltaTimeInSecond);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        private void TickPercent(float deltaTimeInSecond)
        {
            // Going from 0.25 to a cap of 0.5 takes 8 ticks (0.25 / 0.034 ≈ 7.4).
            ProcessedPercent += ProcessStepPerTick;
            if (ProcessedPercent > QueueProcessPercentEnd)
            {
                ProcessedPercent = QueueProcessPercentEnd;
            }
        }

        private void TickProcess(float deltaTimeInSecond)
        {
            // Checked before the head task runs, so the queue outlives its last task until
            // progress reaches 1. Example: a single task that finishes on the first tick still
            // leaves the queue alive until the 30th tick, when 30 × 0.034 first passes 1.
            if (IsEnd())
            {
                End();
            }

            if (_processingTask == null)
            {
                return;
            }

            _processingTask.Tick(deltaTimeInSecond);

            // Task.End runs while the task is still at the head; the next task is then started in
            // the same tick.
            if (_processingTask.IsEnd())
            {
                _processingTask.End();
                if (_actions.Count > 0)
                {
                    _actions.RemoveAt(ProcessingActionIndex);
                }

                //进入下一个任务操作
                if (_processingTask != null)
                {
                    Start();
                }
            }
        }

        #endregion

        #region util

        public bool IsEnd()
        {
            // Both conditions are needed: an empty list alone would end the queue before the
            // progress value has caught up.
            return _actions.Count <= 0 && ProcessedPercent >= 1;
        }

        private void End()
        {
            // A second call returns early here, so EndSignal is not fired again.
            if (IsNeedDestroy)
            {
                return;
            }

            ProcessedPercent = 1;
            // Tick, Start and each task callback check IsNeedDestroy, so setting it stops further
            // work on the queue.
            IsNeedDestroy = true;

            if (EndSignal != null)
            {
                EndSignal();
            }
        }

        #endregion

        #region util class

        /// <summary>
        /// One unit of work with optional start, per-tick and end callbacks. It finishes either
        /// after a fixed duration or when a predicate returns true. Every callback is wrapped so
        /// that exceptions are logged rather than thrown.
        /// </summary>
        public class Task
        {
            /// <summary>
            /// 开始时
            /// </summary>
            private readonly Action _start;
            /// <summary>
            /// 每帧
            /// </summary>
            private readonly Action<float> _tick;
            /// <summary>
            /// 结束动作
            /// </summary>
            private readonly Action _end;
            /// <summary>
            /// 是否结束回调
            /// </summary>
            private readonly Func<bool> _isEnd;
            /// <summary>
            /// 使用时间做为完成标记
            /// </summary>
            private readonly bool _isUseTime;
            /// <summary>
            /// 已处理了的时间
            /// </summary>
            private float _processedTimeInSeconds;
            /// <summary>
            /// 总时长
            /// </summary>
            private readonly float _totalTimeInSeconds;

            /// <summary>
            /// 队列
            /// </summary>
            public TaskQueue TaskQueue;

            public float TotalTimeInSeconds
            {
                get { return _totalTimeInSeconds; }
            }

            /// <summary>
            /// Predicate mode: total time stays 0, so the task adds nothing to the queue's
            /// TotalTimeInSeconds.
            /// </summary>
            public Task(Action start, Action<float> tick, Action end, Func<bool> isEnd)
            {
                _start = start;
                _tick = tick;
                _end = end;
                _isEnd = isEnd;
                _isUseTime = false;
                _processedTimeInSeconds = 0;
                _totalTimeInSeconds = 0;
            }

            public Task(Action start, Action<float> tick, Action end, float totalTimeInSeconds)
            {
                _start = start;
                _tick = tick;
                _end = end;
                _isEnd = null;
                _isUseTime = true;
                _processedTimeInSeconds = 0;
                _totalTimeInSeconds = totalTimeInSeconds;
            }

            private Task()
            {
            }

            #region 队列所支持的方法

            public void Start()
            {
                try
                {
                    // The callback is skipped once the owning queue is flagged for destruction; a
                    // task not attached to a queue is not blocked by this check.
                    if (TaskQueue != null && TaskQueue.IsNeedDestroy)
                    {
                        return;
                    }

                    if (_start == null)
                    {
                        return;
                    }

                    _start();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            public void Tick(float deltaTimeInSecond)
            {
                try
                {
                    if (TaskQueue != null && TaskQueue.IsNeedDestroy)
                    {
                        return;
                    }

                    if (_isUseTime)
                    {
                        // Elapsed time grows only in time mode, and before the tick callback runs.
                        _processedTimeInSeconds += deltaTimeInSecond;
                    }

                    if (_tick != null)
                    {
                        _tick(deltaTimeInSecond);
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            public void End()
            {
                try
                {
                    if (TaskQueue != null && TaskQueue.IsNeedDestroy)
                    {
                        return;
                    }

                    if (_end == null)
                    {
                        return;
                    }

                    _end();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            public bool IsEnd()
            {
                try
                {
                    // Time mode ends only once elapsed time exceeds the total, never on equality;
                    // predicate mode with a null predicate never ends.
                    return _isUseTime ? _processedTimeInSeconds > _totalTimeInSeconds : _isEnd != null && _isEnd();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                    // A throwing predicate counts as finished, so the queue moves on instead of
                    // retrying it every tick.
                    return true;
                }
            }

            #endregion
        }

        #endregion
    }
}
