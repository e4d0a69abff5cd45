/*
 * Scrolls on both axes. SetScrollbarValue animates both normalized coordinates through the base
 * MoveScrollbar, and GetScrollbarValue returns both.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 横竖两个方向都能滚动的(地图式)列表内容
    /// </summary>
    public class UIMapScrollViewContent : UIScrollViewContent
    {
        public void SetScrollbarValue(Vector2 value, float changeTime)
        {
            MoveScrollbar(value, changeTime);
        }

        /// <summary>
        /// The new keyword hides the base float version, so calls made through a
        /// UIScrollViewContent reference still get the single-axis value.
        /// </summary>
        public new Vector2 GetScrollbarValue()
        {
            ScrollRect scrollRect = ScrollRect;
            return null != scrollRect ? scrollRect.normalizedPosition : Vector2.zero;
        }
    }
}
