/*
 * Plays an inspector-configured DOTween animation on its own transform when PerformActing is
 * called. ActingType selects the animation, and the Scale case scales from TweenData.From to
 * TweenData.To.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 界面动效组件: 按TweenData把节点从From变到To
    /// </summary>
    public class Tween : MonoBehaviour
    {
        [Serializable]
        public class Data
        {
            public float Time;
            /// <summary>
            /// From and To both default to unit scale, so an unconfigured Data leaves the scale
            /// unchanged.
            /// </summary>
            public Vector3 From = Vector3.one;
            public Vector3 To = Vector3.one;
            public LoopType LoopType;
            public Ease DoTweenType;
        }

        public ActingType ActingType;
        public Data TweenData = new Data();

        public void PerformActing()
        {
            switch (ActingType)
            {
                case ActingType.Scale:
                    // Snapping to From first makes each call start from the same size rather than
                    // from wherever the node currently is.
                    transform.localScale = TweenData.From;
                    // A loop count of 1 plays once. The returned tween is not kept, so this
                    // component cannot stop it later.
                    transform.DOScale(TweenData.To, TweenData.Time).SetEase(TweenData.DoTweenType).SetLoops(1, TweenData.LoopType);
                    break;
            }
        }
    }
}
