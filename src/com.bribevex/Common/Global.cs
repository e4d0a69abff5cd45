/*
 * Gathers shared game-wide constants and default transforms in one static class, alongside
 * HMPData, a value/maximum pair that reports its fill fraction.
 */
using UnityEngine;
using System;
using System.Text;

namespace com.bribevex.Common
{
    public static class Global
    {
        public const int MaxBuffCount = 15;
        //玩家头顶状态图标渲染宽度
        public const float BuffEffectWidth = 1;
        //颜色转换浮点数
        public const float ColorConverter = 0.003921569f;
        //游戏运行帧率
        public const int FrameRate = 30;
        //最小异步加载图片数量
        public const int MinAsyncTime = 1;

        public static readonly Vector3 s_DefaultUnfrozenPosition = Vector3.right + Vector3.forward;
        /// <summary>
        /// Sits far from the origin, at (-10000, -10000, -10000).
        /// </summary>
        public static readonly Vector3 s_BornPosition = new Vector3(-10000, -10000, -10000);
        public static readonly Vector3 s_ZeroPosition = Vector3.zero;
        public static readonly Vector3 s_BornRotate = Vector3.zero;
        public static readonly Vector3 s_DefaultScale = Vector3.one;
        /// <summary>
        /// Built from s_BornRotate, a zero vector, so it is the identity rotation, just like
        /// s_ZeroRotation.
        /// </summary>
        public static readonly Quaternion s_BornRotation = Quaternion.Euler(s_BornRotate);
        public static readonly Quaternion s_ZeroRotation = Quaternion.Euler(Vector3.zero);
        /// <summary>
        /// A negative X scale flips a UI element horizontally while keeping its Y and Z scale.
        /// </summary>
        public static readonly Vector3 s_UIMirrorHorizontalScale = new Vector3(-1, 1, 1);
        public const float TurnSmoothing = 0.01f;
        public const float RotateSpeed = 30f;
        public const int PartDamageUIShowTime = 1200;
        public const bool IsDebugBattle = false;
        public static readonly Color ColorTransparencyWhite = new Color(1, 1, 1, 0);

        /// <summary>
        /// Passing false to UTF8Encoding means this encoding emits no byte-order mark.
        /// </summary>
        public static readonly Encoding UTF8 = new UTF8Encoding(false);
        public static readonly Type[] EmptyTypes = new Type[] { };
        public const string InvalidEnumName = "Invalid";
        public const int MinOverlap = 1;
        public const int DefualtLevel = 1;
        public const float WaitForSecondsTime = 0.001f;
        public const float ScrollbarMinValue = 0;
        public const float ScrollbarMaxValue = 1;
        //自定义字体大小
        public const int CustomFontDefaultSize = 0;
        public const string DefaultPackageName = "cn.word.idiom";
        public const string YouCheng182PackageName = "com.garnerix.youcheng";
        public const string XuanZang425PackageName = "com.garnerix.xuanzang";
        public const string LBWanPackageName = "com.garnerix.lbw";
    }

    public struct HMPData
    {
        /// <summary>
        /// A plain struct, so copies are independent: calling Clear on a copy leaves the original
        /// untouched.
        /// </summary>
        public long Value;
        public long MaxValue;

        public float GetPercent()
        {
            // Returns 0 when either value is zero or negative, which also prevents division by
            // zero.
            if (MaxValue <= 0 || Value <= 0)
                return 0;
            // The result is not clamped, so 30 of 120 gives 0.25 while 150 of 100 gives 1.5.
            return (float)Value / MaxValue;
        }

        public void Clear()
        {
            Value = 0;
            MaxValue = 0;
        }
    }
}
