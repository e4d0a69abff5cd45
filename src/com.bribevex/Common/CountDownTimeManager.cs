/*
 * Runs named countdowns on one coroutine. Adding a countdown reports its whole seconds at once and
 * starts the coroutine if none is running. On each frame the coroutine advances a private double
 * clock and reports every entry from a snapshot, so callbacks may add or remove entries while the
 * loop runs. Report checks that the entry is still the one stored under its name, so a countdown
 * that was replaced or removed stops calling back. The coroutine ends when the dictionary is
 * empty, and the next add starts it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    // 按名字的倒计时 (游戏时间): 剩余整秒数每变一次回调一次, 添加时立即回调一次, 到0时回调0并移除.
    // 自行推动 (经 ContextEntranceUtils 的协程), 无需外部 Tick
    public class CountDownTimeManager
    {
        private sealed class CountDown
        {
            public double EndTime;
            /// <summary>
            /// The computed seconds are never negative, so int.MinValue cannot match them and the
            /// first Report always calls back.
            /// </summary>
            public int LastSeconds = int.MinValue;
            public Action<int> EveryDelegate;
        }

        /// <summary>
        /// This is subtracted before rounding up, so float drift just past a whole second does not
        /// add a second: 3.0005 s left gives Ceiling(2.9995) = 3, not 4.
        /// </summary>
        private const double TimeTolerance = 0.001;

        private readonly Dictionary<string, CountDown> _countDowns = new Dictionary<string, CountDown>();
        private bool _isTicking;
        // 倒计时自己的时钟 (累加 Time.deltaTime, 避免 float 的 Time.time 时间长后失去精度)
        private double _clock;

        // 同名的倒计时会被替换
        public void AddEveryDelegateToTimeCalc(string name, float timeInSeconds, Action<int> everyDelegate)
        {
            if (string.IsNullOrEmpty(name) || everyDelegate == null)
            {
                return;
            }
            // EndTime is measured on _clock, so a 5-second countdown ends once the summed
            // Time.deltaTime has grown by 5.
            var countDown = new CountDown { EndTime = _clock + timeInSeconds, EveryDelegate = everyDelegate };
            _countDowns[name] = countDown;
            // The callback gets the starting value before the next frame. For 5.0 that is
            // Ceiling(4.999) = 5. A zero or negative time reports 0 here and removes the entry.
            Report(name, countDown);
            // _isTicking stops a second coroutine from starting. Count is 0 here when the
            // immediate report has already removed an expired entry.
            if (!_isTicking && _countDowns.Count > 0)
            {
                _isTicking = true;
                ContextEntranceUtils.StaticStartCoroutine(TickAsync());
            }
        }

        public void RemoveFromTimeCalc(string name)
        {
            if (name != null)
            {
                // A countdown removed this way never gets its final call with 0.
                _countDowns.Remove(name);
            }
        }

        private IEnumerator TickAsync()
        {
            var snapshot = new List<KeyValuePair<string, CountDown>>();
            while (_countDowns.Count > 0)
            {
                // The wait comes first, so the first tick falls on the frame after the immediate
                // report.
                yield return null;
                _clock += Time.deltaTime;
                snapshot.Clear();
                // Copying the entries lets Report and the callbacks change _countDowns without
                // breaking the foreach.
                snapshot.AddRange(_countDowns);
                foreach (var pair in snapshot)
                {
                    Report(pair.Key, pair.Value);
                }
            }
            // The flag is reset only after the loop finds the dictionary empty; while the
            // coroutine runs, it picks up any countdown added.
            _isTicking = false;
        }

        private void Report(string name, CountDown countDown)
        {
            CountDown current;
            // This skips an entry that was replaced under the same name, or removed earlier in
            // this frame's pass.
            if (!_countDowns.TryGetValue(name, out current) || current != countDown)
            {
                return;
            }
            // With EndTime 10 and _clock 7.4, the result is Ceiling(2.599) = 3; once past the end,
            // Max clamps it to 0.
            int seconds = (int)Math.Ceiling(Math.Max(0.0, countDown.EndTime - _clock - TimeTolerance));
            // The callback runs only when the whole seconds change, so all frames inside one
            // second produce one call.
            if (seconds == countDown.LastSeconds)
            {
                return;
            }
            countDown.LastSeconds = seconds;
            if (seconds <= 0)
            {
                // The entry is removed before the callback runs, so a callback that adds the same
                // name again keeps its new entry.
                _countDowns.Remove(name);
            }
            try
            {
                countDown.EveryDelegate(seconds);
            }
            catch (Exception e)
            {
                // An exception from one callback is logged, and the other countdowns in the pass
                // still run.
                Debug.LogException(e);
            }
        }
    }
}
