/*
 * Builds a pooled list of prefab instances under this transform, one per data index. Init recycles
 * the current elements, drops the pool if the prefab path changed, stores the callbacks and
 * creates count elements. Recycled elements are hidden and pushed to _pool for reuse, or destroyed
 * when isNeedDestroyWhenDespawn is set. The stored initialize callback both fills new elements and
 * repaints existing ones in RefreshAll and Refresh. The scroll helpers act on the nearest
 * ScrollRect up the hierarchy and animate its normalized position in a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 滚动列表内容: 每条数据在本节点下生成一个元素预制体(挂UIContentElement), 由回调填充; 回收的元素隐藏后留着复用,
    /// 除非要求回收时销毁
    /// </summary>
    public class UIScrollViewContent : MonoBehaviour
    {
        /// <summary>
        /// The position in this list is the data index, which can differ from sibling order when
        /// getElementIndex is given.
        /// </summary>
        protected readonly List<GameObject> Elements = new List<GameObject>();
        /// <summary>
        /// Hidden instances of _prefabPath waiting for reuse; emptied when Init receives a
        /// different path.
        /// </summary>
        private readonly Stack<GameObject> _pool = new Stack<GameObject>();
        private string _prefabPath;
        private Action<GameObject, int> _onInitializeElement;
        private Action<GameObject, int> _onDestroyElement;
        private Action _setUpdateContentSize;
        private Func<int, int> _getElementIndex;
        private bool _isNeedDestroyWhenDespawn;
        /// <summary>
        /// Set by the first Init and never cleared; WaitForSetUpdateRectElementAsync waits on it.
        /// </summary>
        private bool _isInitialized;

        public ScrollRect ScrollRect
        {
            // Looked up on every access (inactive parents included), which is why the methods here
            // copy it into a local first.
            get { return GetComponentInParent<ScrollRect>(true); }
        }

        /// <param name="getElementIndex">数据索引 -> 元素在列表中的位置, 为null时按数据顺序</param>
        public void Init(string prefabPath, int count, Action<GameObject, int> onInitializeElement, Action<GameObject, int> onDestroyElement,
            Action setUpdateContentSize, Func<int, int> getElementIndex, bool isNeedDestroyWhenDespawn = false)
        {
            // Elements are recycled before the fields are replaced, so the old onDestroyElement
            // and the old destroy setting apply to the old elements.
            OnDestroyAllElements();
            // Pooled objects are instances of the previous prefab, so they cannot serve a new
            // path. On the first call the pool is empty and there is nothing to clear.
            if (_prefabPath != prefabPath)
            {
                while (_pool.Count > 0)
                {
                    GameObjectHelper.DestroyImmediate(_pool.Pop());
                }
            }
            _prefabPath = prefabPath;
            _onInitializeElement = onInitializeElement;
            _onDestroyElement = onDestroyElement;
            _setUpdateContentSize = setUpdateContentSize;
            _getElementIndex = getElementIndex;
            _isNeedDestroyWhenDespawn = isNeedDestroyWhenDespawn;
            CreateElements(count);
            _isInitialized = true;
        }

        protected void CreateElements(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Data indices continue from the current count, which is what makes AddElements
                // append: with 5 elements, adding 3 gives indices 5, 6 and 7.
                int dataIndex = Elements.Count;
                // The pool is a stack, so the most recently recycled object is reused first. New
                // instances are parented to this transform.
                GameObject go = _pool.Count > 0 ? _pool.Pop() : RInstancePrefabLoader.Load(_prefabPath, true, transform).InstanceAsset;
                if (null == go)
                {
                    LogManager.LogError("无法加载列表元素", _prefabPath);
                    // A failed load stops the batch: earlier elements stay and the size callback
                    // still runs, so Elements.Count can end up below the requested count.
                    break;
                }
                go.TouchComponent<UIContentElement>();
                go.SetActiveSilent(true);
                if (null != _getElementIndex)
                {
                    go.transform.SetSiblingIndex(_getElementIndex(dataIndex));
                }
                Elements.Add(go);
                // The element is added to Elements before the callbacks run, so Refresh or
                // GetByDataIndex on its index already work inside them.
                _onInitializeElement?.Invoke(go, dataIndex);
                OnElementCreated(go, dataIndex);
            }
            // The size callback runs once per batch rather than once per element, and it runs even
            // when count is 0.
            _setUpdateContentSize?.Invoke();
        }

        /// <summary>元素生成并填好之后(子类在这里挂自己的处理)</summary>
        protected virtual void OnElementCreated(GameObject go, int dataIndex)
        {
        }

        /// <summary>重新生成全部元素并回到开头</summary>
        public void Reset()
        {
            // Rebuilds the same number of elements with the current callbacks.
            // SetScrollbarValue(1, 0) then jumps straight to position 1, which is the top for a
            // vertical ScrollRect and the right end for a horizontal one.
            int count = Elements.Count;
            OnDestroyAllElements();
            CreateElements(count);
            SetScrollbarValue(1, 0);
        }

        public IEnumerator WaitForSetUpdateRectElementAsync()
        {
            // Yields one frame at a time until Init has completed once; after that it returns at
            // once.
            while (!_isInitialized)
            {
                yield return null;
            }
        }

        public void OnDestroyAllElements()
        {
            for (int i = 0; i < Elements.Count; i++)
            {
                // The destroy callback sees each element with its data index before the element is
                // destroyed or hidden.
                _onDestroyElement?.Invoke(Elements[i], i);
                if (_isNeedDestroyWhenDespawn)
                {
                    GameObjectHelper.DestroyImmediate(Elements[i]);
                }
                else
                {
                    Elements[i].SetActiveSilent(false);
                    _pool.Push(Elements[i]);
                }
            }
            // Elements is now empty, while the pool keeps the hidden objects for the next
            // CreateElements.
            Elements.Clear();
        }

        public void RefreshAll()
        {
            for (int i = 0; i < Elements.Count; i++)
            {
                // Repaints in place with the initialize callback; no objects are created, moved or
                // reordered.
                _onInitializeElement?.Invoke(Elements[i], i);
            }
        }

        public void Refresh(int dataIndex)
        {
            // An out-of-range index is ignored without any error.
            if (dataIndex >= 0 && dataIndex < Elements.Count)
            {
                _onInitializeElement?.Invoke(Elements[dataIndex], dataIndex);
            }
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            // Returns null for an out-of-range index.
            return dataIndex >= 0 && dataIndex < Elements.Count ? Elements[dataIndex].GetComponent<UIContentElement>() : null;
        }

        /// <summary>滚动到位置(0~1, 竖向列表为竖直方向), changeTime秒内滑过去</summary>
        public void SetScrollbarValue(float value, float changeTime)
        {
            ScrollRect scrollRect = ScrollRect;
            if (null != scrollRect)
            {
                Vector2 position = scrollRect.normalizedPosition;
                // Only the scrolled axis changes: a vertical ScrollRect keeps x, any other keeps
                // y. If both axes are enabled, the vertical one is chosen.
                MoveScrollbar(scrollRect.vertical ? new Vector2(position.x, value) : new Vector2(value, position.y), changeTime);
            }
        }

        public float GetScrollbarValue()
        {
            ScrollRect scrollRect = ScrollRect;
            if (null == scrollRect)
            {
                return 0;
            }
            // Uses the same axis choice as SetScrollbarValue, with vertical taking priority.
            // Without a ScrollRect the result is 0.
            return scrollRect.vertical ? scrollRect.verticalNormalizedPosition : scrollRect.horizontalNormalizedPosition;
        }

        protected void MoveScrollbar(Vector2 target, float changeTime)
        {
            ContextEntranceUtils.StaticStartCoroutine(MoveScrollbarAsync(target, changeTime));
        }

        private IEnumerator MoveScrollbarAsync(Vector2 target, float changeTime)
        {
            ScrollRect scrollRect = ScrollRect;
            if (null == scrollRect)
            {
                yield break;
            }
            Vector2 from = scrollRect.normalizedPosition;
            // Progress is time/changeTime. With changeTime 0.5 and 0.1 s frames the fractions are
            // 0, 0.2, 0.4, 0.6 and 0.8. A changeTime of 0 or less skips the loop entirely. Unity's
            // == makes a destroyed ScrollRect count as null, which ends the loop.
            for (float time = 0; time < changeTime && null != scrollRect; time += Time.deltaTime)
            {
                scrollRect.normalizedPosition = Vector2.Lerp(from, target, time / changeTime);
                yield return null;
            }
            if (null != scrollRect)
            {
                // The loop stops before time reaches changeTime, so this final assignment is what
                // lands exactly on the target.
                scrollRect.normalizedPosition = target;
            }
        }
    }
}
