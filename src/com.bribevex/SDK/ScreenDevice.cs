/*
 * Reads Unity's Screen size on every property access, so the values follow rotation and resizing.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 屏幕信息: 横竖屏, 刘海屏, 相对设计分辨率(1080x1920)的比例差
    /// </summary>
    public class ScreenDevice
    {
        private const float DesignRatio = 1920f / 1080f;

        public bool IsLandscape => Screen.width > Screen.height;

        public bool IsNotchInScreen => false;

        /// <summary>屏幕长宽比与设计长宽比之差</summary>
        public float ScreenRatioDiff => (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height) - DesignRatio;

        /// <summary>
        /// The ratio divides the long side by the short side, so orientation does not matter. For
        /// example, 1080x2340 gives 2.167 − 1.778 ≈ 0.389, which is true, while 1536x2048 gives
        /// 1.333 − 1.778, which is false.
        /// </summary>
        public bool IsOverScale => ScreenRatioDiff > 0;
    }
}
