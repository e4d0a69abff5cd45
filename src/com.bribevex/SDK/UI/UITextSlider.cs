/*
 * A Text that shows value/maxValue and sets the fillAmount of the first Image found under it.
 */
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 带文字的进度条: 文字显示"当前/最大", 子节点上的Image按比例填充
    /// </summary>
    public class UITextSlider : Text
    {
        public void SetValue(float value, float maxValue)
        {
            text = value + "/" + maxValue;
            Image fill = GetComponentInChildren<Image>(true);
            if (null != fill)
            {
                // For example, 3 of 4 shows "3/4" and fills 0.75. A maxValue of 0 or less gives 0
                // instead of dividing.
                fill.fillAmount = maxValue > 0 ? value / maxValue : 0;
            }
        }
    }
}
