using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 滚动列表(UIScrollViewContent)里的一个元素
    /// </summary>
    public class UIContentElement : MonoBehaviour
    {
    }
}
