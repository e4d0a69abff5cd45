/*
 * Keeps the selected data indices in _toggled and attaches a click handler to each element as it
 * is created. A click only reports the index and its current selected state to the callback given
 * to this Init. The selection changes only when SetToggle is called, which then repaints through
 * the list's initialize callback. This Init sets only the selection mode; the base Init, called
 * separately, creates the elements.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 元素可单选/多选的滚动列表内容: 点一个元素时把(数据索引, 它当前是否选中)交给选择回调决定, SetToggle改选中状态
    /// 并刷新对应元素
    /// </summary>
    public class UIToggleScrollViewContent : UIScrollViewContent
    {
        private readonly HashSet<int> _toggled = new HashSet<int>();
        private Action<int, bool> _onSetElementToggle;

        public bool IsSingleToggle { get; private set; }
        public bool SingleIsCanAllNoSelect { get; private set; }
        public int SingleSelectedIndex { get; set; }

        public void Init(bool isSingleToggle, Action<int, bool> onSetElementToggle, int defaultSingleSelectedIndex, bool singleIsCanAllNoSelect)
        {
            IsSingleToggle = isSingleToggle;
            _onSetElementToggle = onSetElementToggle;
            SingleSelectedIndex = defaultSingleSelectedIndex;
            SingleIsCanAllNoSelect = singleIsCanAllNoSelect;
            _toggled.Clear();
            // Only single mode seeds a default selection; a negative default leaves nothing
            // selected.
            if (isSingleToggle && defaultSingleSelectedIndex >= 0)
            {
                _toggled.Add(defaultSingleSelectedIndex);
            }
        }

        public void SetToggle(int dataIndex, bool isToggle)
        {
            if (IsSingleToggle)
            {
                // Clearing first in single mode keeps at most one index selected. For example,
                // with {1} selected, SetToggle(3, true) leaves {3} and SetToggle(3, false) leaves
                // {}.
                _toggled.Clear();
            }
            // A negative index is never added. In that case Remove runs instead and changes
            // nothing.
            if (isToggle && dataIndex >= 0)
            {
                _toggled.Add(dataIndex);
            }
            else
            {
                _toggled.Remove(dataIndex);
            }
            if (IsSingleToggle)
            {
                // Single mode repaints every element, because the element that lost its selection
                // has to be redrawn too.
                RefreshAll();
            }
            else
            {
                Refresh(dataIndex);
            }
        }

        protected override void OnElementCreated(GameObject go, int dataIndex)
        {
            // dataIndex is captured per element at creation, and _toggled is read at click time,
            // so the reported state is current. Assigning with = replaces any earlier click
            // handler on a reused element.
            go.TouchComponent<EventTriggerListener>().OnClickDelegate = (clickGo, data) =>
                _onSetElementToggle?.Invoke(dataIndex, _toggled.Contains(dataIndex));
        }
    }
}
