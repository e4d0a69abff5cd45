/*
 * Drives every TweenBase on this object and below, inactive ones included, as one group. Play
 * starts them all forward or reversed, StopPlay kills them, and TimeInSeconds is the longest
 * single duration.
 */
using System;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 一组界面动效: 一起播放/停止节点下的全部TweenBase, UIView按UiActorGroupType分组管理
    /// </summary>
    public class TweenGroup : MonoBehaviour
    {
        public UIActorGroupType UiActorGroupType = UIActorGroupType.Default;

        public float TimeInSeconds
        {
            get
            {
                float time = 0;
                // For example, durations 0.2 and 0.5 give 0.5. With no TweenBase present the
                // result is 0.
                foreach (TweenBase tween in GetComponentsInChildren<TweenBase>(true))
                {
                    time = Math.Max(time, tween.TotalTime);
                }
                return time;
            }
        }

        public void Play(bool isReverse)
        {
            // The hierarchy is queried again on each call, so tweens added or removed since the
            // last call are taken into account.
            foreach (TweenBase tween in GetComponentsInChildren<TweenBase>(true))
            {
                if (isReverse)
                {
                    tween.PerformReverseActing();
                }
                else
                {
                    tween.PerformActing();
                }
            }
        }

        public void StopPlay()
        {
            foreach (TweenBase tween in GetComponentsInChildren<TweenBase>(true))
            {
                tween.Stop();
            }
        }
    }
}
