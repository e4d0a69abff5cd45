/*
 * Layout helpers. One sizes a bar's width to a value's share of a maximum; the other stacks
 * children top to bottom and makes the parent as tall as the stack.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class RectTransformHelper
    {
        /// <summary>按value/maxValue把节点宽度设为fullWidth的相应比例(进度条)</summary>
        public static void SetProgress(RectTransform rectTransform, float value, float maxValue, float fullWidth)
        {
            // A maxValue of zero or less gives zero width, and the ratio is clamped. With
            // fullWidth 200, a value of 30 of 100 gives 60, and 150 of 100 gives 200.
            float width = maxValue > 0 ? fullWidth * Mathf.Clamp01(value / maxValue) : 0;
            // sizeDelta is corrected by the part of the width that the anchors contribute, so
            // rect.width ends up equal to width even with stretched anchors.
            rectTransform.sizeDelta = new Vector2(width - (rectTransform.rect.width - rectTransform.sizeDelta.x), rectTransform.sizeDelta.y);
        }

        /// <summary>子节点自上而下依次排开, 父节点高度随之改变; isIgnoreInactive时跳过隐藏的子节点</summary>
        public static void SortChildrenPositionVertically(RectTransform parent, bool isIgnoreInactive)
        {
            float y = 0;
            foreach (Transform child in parent)
            {
                var rectTransform = child as RectTransform;
                if (null == rectTransform || (isIgnoreInactive && !child.gameObject.activeSelf))
                {
                    continue;
                }
                // Y is negated so each child steps down by the heights placed before it. For
                // example, heights 40 and 60 put the children at 0 and -40 and make the parent 100
                // tall.
                rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, -y);
                y += rectTransform.rect.height;
            }
            parent.sizeDelta = new Vector2(parent.sizeDelta.x, y);
        }
    }
}
