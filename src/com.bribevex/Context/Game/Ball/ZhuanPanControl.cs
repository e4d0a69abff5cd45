/*
 * Spins its own transform from zero through whole turns plus the target slot's angle, using a
 * DOTween ease-out. Calls made while a spin is running are ignored. When the tween completes,
 * Spinning clears and the callback given to Init receives the target index.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 转盘指针: 转若干整圈后停在目标格上, 停下后回调该格的索引
    /// </summary>
    public class ZhuanPanControl : MonoBehaviour
    {
        private const float SecondsPerTurn = 1f;

        private Action<int> _onStopped;

        public bool Spinning { get; private set; }

        public void Init(Action<int> onStopped)
        {
            _onStopped = onStopped;
        }

        public void StartTurn(int turns, int targetIndex, int slotCount)
        {
            if (Spinning)
            {
                return;
            }
            Spinning = true;
            transform.localEulerAngles = Vector3.zero;
            // Example: 3 turns to slot 2 of 8 gives 1080 + 90 = 1170 degrees over 3 seconds. The
            // negative Z angle turns clockwise, and FastBeyond360 keeps the full turns. slotCount
            // must not be zero.
            float angle = turns * 360f + targetIndex * 360f / slotCount;
            transform.DORotate(new Vector3(0f, 0f, -angle), turns * SecondsPerTurn, RotateMode.FastBeyond360)
                .SetEase(Ease.OutSine)
                .OnComplete(() =>
                {
                    Spinning = false;
                    if (_onStopped != null)
                    {
                        _onStopped(targetIndex);
                    }
                });
        }
    }
}
