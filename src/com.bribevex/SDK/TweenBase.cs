/*
 * Scales its transform between From and To over Duration seconds, forward or reversed. Only one
 * tweener runs at a time, held in _tweener. OnStop fires when a run completes, but not when Stop
 * or a new Play kills it, since Kill is called without completing.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面动效: 把节点从From缩放到To(PerformActing), 或反过来(PerformReverseActing), 结束时调用OnStop
    /// </summary>
    public class TweenBase : MonoBehaviour
    {
        public Vector3 From = Vector3.zero;
        public Vector3 To = Vector3.one;
        public float Duration = 0.2f;

        public Action OnStop;

        private Tweener _tweener;

        /// <summary>
        /// Equal to Duration. TweenGroup takes the maximum of these to size the whole group.
        /// </summary>
        public float TotalTime
        {
            get { return Duration; }
        }

        public void PerformActing()
        {
            Play(From, To);
        }

        public void PerformReverseActing()
        {
            Play(To, From);
        }

        public void Stop()
        {
            _tweener?.Kill();
            _tweener = null;
        }

        private void Play(Vector3 from, Vector3 to)
        {
            // Killing the running tween first keeps two tweeners from writing localScale at once
            // when a call arrives mid-animation.
            Stop();
            transform.localScale = from;
            _tweener = transform.DOScale(to, Duration).OnComplete(() =>
            {
                // _tweener is cleared before OnStop is invoked, so a handler that starts a new run
                // keeps its new tweener instead of having it nulled afterwards.
                _tweener = null;
                OnStop?.Invoke();
            });
        }
    }
}
