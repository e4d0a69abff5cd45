/*
 * Adds an Init overload that reuses the existing elements when their count already matches.
 */
using System;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可追加元素、可保留已有元素重新初始化的滚动列表内容
    /// </summary>
    public class UIMultiSmartScrollViewContent : UISmartScrollViewContent
    {
        /// <param name="onFinish">元素都生成并填好后调用</param>
        /// <param name="isReinit">false时已有元素保留, 只按数据刷新</param>
        public void Init(string prefabPath, int count, Action<GameObject, int> onInitializeElement, Action<GameObject, int> onDestroyElement,
            Action setUpdateContentSize, Func<int, int> getElementIndex, bool isNeedDestroyWhenDespawn, Action onFinish, bool isReinit)
        {
            // For example, with 10 elements, count 10 and isReinit false, the 10 elements are
            // refilled in place by the stored initialize callback, and the passed prefab path and
            // callbacks are ignored. A different count, or isReinit true, rebuilds everything
            // through the base Init.
            if (!isReinit && Elements.Count == count)
            {
                RefreshAll();
            }
            else
            {
                Init(prefabPath, count, onInitializeElement, onDestroyElement, setUpdateContentSize, getElementIndex, isNeedDestroyWhenDespawn);
            }
            // onFinish is called synchronously in both branches, after the elements are filled.
            onFinish?.Invoke();
        }
    }
}
