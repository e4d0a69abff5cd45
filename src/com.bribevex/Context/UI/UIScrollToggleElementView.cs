/*
 * Adds single or multiple selection to a scroll element view whose wrap content is a
 * UIToggleScrollViewContent. Init stores the selection callback, the veto function and the cap,
 * builds the multi-select set, and configures the toggle content with OnSetElementToggle as its
 * click hook before initialising the list. A click goes through OnSetElementToggle's range and
 * veto checks into SetElementToggle. SetElementToggle updates the stored selection and the
 * displayed toggles, then notifies the callback.
 */
using System.Collections.Generic;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    [System.Serializable]
    public abstract class UIScrollToggleElementView: UIScrollElementView
    {
        // 单选的index，没有选中则为-1
        public int SingleSelectedIndex => UIToggleWrapContent.SingleSelectedIndex;
        /// <summary>
        /// Null in single-select mode; in multi-select mode it holds the selected data indices and
        /// is created by Init.
        /// </summary>
        public HashSet<int> MultiSelected;
        
        private System.Action _onSelectedChanged;
        private System.Func<int, bool, bool> _surePreFunc;
        private int _maxMultiToggleCount;
        
        /// <summary>
        /// The as cast yields null when the wrap content is another type, so every member that uses
        /// UIToggleWrapContent needs a UIToggleScrollViewContent.
        /// </summary>
        public UIToggleScrollViewContent UIToggleWrapContent => UIWrapContent as UIToggleScrollViewContent;

        protected UIScrollToggleElementView(UnityEngine.Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        protected void Init(System.Action onSelectedChanged = null, 
            bool isSingleToggle = true, 
            int defaultSingleSelectedIndex = -1,
            bool singleIsCanAllNoSelect = false,
            System.Func<int, bool, bool> surePreFunc = null, 
            int maxMultiToggleCount = 0,
            List<int> dataIndexs = null, 
            bool isNeedDestroyWhenDespawn = false)
        {
            _onSelectedChanged = onSelectedChanged;
            _maxMultiToggleCount = maxMultiToggleCount;
            _surePreFunc = surePreFunc;
            
            if (isSingleToggle)
            {
                MultiSelected = null;
            }
            else
            {
                MultiSelected = new HashSet<int>();
                // The set drops duplicates, so preselected indices [2, 2, 5] become {2, 5}. They
                // are checked against neither the cap nor the element count.
                if (dataIndexs != null)
                {
                    for (int i = 0; i < dataIndexs.Count; i++)
                    {
                        MultiSelected.Add(dataIndexs[i]);
                    }
                }
            }

            UIToggleWrapContent.Init(isSingleToggle,OnSetElementToggle,defaultSingleSelectedIndex,singleIsCanAllNoSelect);
            
            // 最后初始化 wrapcontent
            InitUIWrapContent(null,isNeedDestroyWhenDespawn);
            // The callback fires once after setup, so listeners see the initial selection.
            if (_onSelectedChanged != null)
            {
                _onSelectedChanged();
            }
        }

        protected void OnSetElementToggle(int dataIndex, bool isToggle)
        {
            // With ElementCount() of 10, indices 0 to 9 pass, while -1 and 10 are ignored.
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return;
            }
            // surePreFunc can veto a change by returning false; it receives the index and the
            // incoming flag.
            if (_surePreFunc != null && !_surePreFunc(dataIndex, isToggle))
            {
                return;
            }
            SetElementToggle(dataIndex, isToggle);
        }
        
        protected void SetElementToggle(int dataIndex, bool isToggle)
        {
            if (UIToggleWrapContent.IsSingleToggle)
            {
                if (isToggle && ! UIToggleWrapContent.SingleIsCanAllNoSelect)
                {
                    return;
                }
                // The stored index is updated before the callback, so listeners reading
                // SingleSelectedIndex see the new value; the toggle display is set afterwards.
                UIToggleWrapContent.SingleSelectedIndex = isToggle ? -1 : dataIndex;
                if (_onSelectedChanged != null)
                {
                    _onSelectedChanged();
                }
                UIToggleWrapContent.SetToggle(UIToggleWrapContent.SingleSelectedIndex, true);
            }
            else
            {
                // Adding is refused once the set holds _maxMultiToggleCount entries, while removal
                // always goes through. For example, with a cap of 3 and {1, 4, 7}, index 2 is
                // ignored and index 4 is removed. A cap of 0, the default, admits no new index.
                if (MultiSelected.Count >= _maxMultiToggleCount && ! MultiSelected.Contains(dataIndex))
                {
                    return;
                }
                if (! MultiSelected.Contains(dataIndex))
                {
                    UIToggleWrapContent.SetToggle(dataIndex, true);
                    MultiSelected.Add(dataIndex);
                    if (_onSelectedChanged != null)
                    {
                        _onSelectedChanged();
                    }
                }
                else
                {
                    UIToggleWrapContent.SetToggle(dataIndex, false);
                    MultiSelected.Remove(dataIndex);
                    if (_onSelectedChanged != null)
                    {
                        _onSelectedChanged();
                    }
                }
            }
        }

        protected bool OnGetElementToggle(int dataIndex)
        {
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return false;
            }
            if (UIToggleWrapContent.IsSingleToggle)
            {
                return dataIndex == UIToggleWrapContent.SingleSelectedIndex;
            }
            // Relies on Init having created MultiSelected for multi-select mode.
            return MultiSelected.Contains(dataIndex);
        }
    }
}
