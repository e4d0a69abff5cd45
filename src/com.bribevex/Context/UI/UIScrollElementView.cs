/*
 * Base for list-style element views that drive a UIScrollViewContent found under their Transform.
 * OnRegister must run first to locate that content. InitUIWrapContent then hands it the subclass's
 * prefab path, element count and per-element init and destroy callbacks, and the remaining methods
 * forward to it.
 */
using System;
using System.Collections;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    [Serializable]
    public abstract class UIScrollElementView : UIElementView, IUIContentElementView
    {
        #region 属性字段

        protected UIScrollViewContent UIWrapContent;

        protected UIScrollElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        #endregion

        #region 统一回调函数

        /// <summary>
        /// Finds the first UIScrollViewContent on this object or its children. If there is none,
        /// the field stays null and every forwarding method except
        /// WaitForFinishInitializeElementAsync throws NullReferenceException.
        /// </summary>
        public override void OnRegister()
        {
            //找到循环滑动窗口
            UIWrapContent = Transform.gameObject.GetComponentInChildren<UIScrollViewContent>();
        }

        /// <summary>
        /// 初始化循环滑动控件
        /// </summary>
        protected void InitUIWrapContent(Action setUpdateContentSize = null,
            bool isNeedDestroyWhenDespawn = false)
        {
            // Passes the current ElementCount() value. The default overrides give an empty prefab
            // path and zero elements, so subclasses override them before calling this. The sixth
            // argument is null here, where the map variant passes its index function.
            UIWrapContent.Init(GetElementPrefabResourcePath(), ElementCount(),
                OnInitializeElement, OnDestroyElement, setUpdateContentSize, null, isNeedDestroyWhenDespawn);
        }

        /// <summary>
        /// Casts to UISmartScrollViewContent, so it throws InvalidCastException when the content
        /// found is of another type.
        /// </summary>
        protected void AddUIWrapContent(int addDataCount = 1)
        {
            ((UISmartScrollViewContent) UIWrapContent).AddElements(addDataCount);
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            UIWrapContent.Reset();
        }

        /// <summary>
        /// 显示条目的预制体名字
        /// </summary>
        public virtual string GetElementPrefabResourcePath()
        {
            return String.Empty;
        }

        /// <summary>
        /// 条目个数
        /// </summary>
        public virtual int ElementCount()
        {
            return 0;
        }

        /// <summary>
        /// 初始化条目
        /// </summary>
        public virtual void OnInitializeElement(GameObject go, int dataIndex)
        {
            
        }

        public IEnumerator WaitForFinishInitializeElementAsync()
        {
            // With no content found, the coroutine ends at once instead of waiting.
            if (null == UIWrapContent)
            {
                yield break;
            }

            yield return UIWrapContent.WaitForSetUpdateRectElementAsync();
        }

        /// <summary>
        /// 销毁条目
        /// </summary>
        public virtual void OnDestroyElement(GameObject go, int elementIndex)
        {
        }

        public void DestroyAll()
        {
            UIWrapContent.OnDestroyAllElements();
        }

        public void RefreshAll()
        {
            UIWrapContent.RefreshAll();
        }

        public void Refresh(int dataIndex)
        {
            UIWrapContent.Refresh(dataIndex);
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            return UIWrapContent.GetByDataIndex(dataIndex);
        }

        public void SetScrollbarValue(float value, float changeTime=0)
        {
            UIWrapContent.SetScrollbarValue(value,changeTime);
        }

        public float GetScrollbarValue()
        {
            return UIWrapContent.GetScrollbarValue();
        }
        #endregion
    }
}
