/*
 * Base for element views that hold a multi-prefab recycling scroll list. OnRegister finds the
 * UIMultiSmartScrollViewContent among the element's children. InitUIWrapContent then hands that
 * content the subclass hooks for prefab path, element count, per-element setup and teardown, and
 * index mapping. The remaining public methods forward refresh, lookup and scrollbar calls to the
 * content, so OnRegister must have run and found a component before any of them are used.
 */
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public class UIScrollMultiElementView: UIElementView, IUIContentElementView
    {
        public UIMultiSmartScrollViewContent UiMultiWrapContent;

        protected UIScrollMultiElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public override void OnRegister()
        {
            // The true argument includes inactive children, so a list under a hidden object is
            // still found; if no such component exists, the field is null.
            UiMultiWrapContent = Transform.gameObject.GetComponentInChildren<UIMultiSmartScrollViewContent>(true);
        }

        protected void InitUIWrapContent(System.Action setUpdateContentSize = null, bool isReinit = false)
        {
            // The virtual methods are passed as callbacks, so a subclass drives the list by
            // overriding GetElementPrefabResourcePath, ElementCount, OnInitializeElement,
            // OnDestroyElement and GetElementIndexFunc. With the defaults, the path is empty and
            // the count is 0.
            UiMultiWrapContent.Init(GetElementPrefabResourcePath(),ElementCount(), OnInitializeElement,OnDestroyElement,setUpdateContentSize, GetElementIndexFunc,false,null,isReinit);
        }
        
        protected void AddUIWrapContent(int addDataCount = 1)
        {
            UiMultiWrapContent.AddElements(addDataCount);
        }

        public void Reset()
        {
            UiMultiWrapContent.Reset();
        }

        /// <summary>
        /// 元素预制体资源路径
        /// </summary>
        /// <returns></returns>
        public virtual string GetElementPrefabResourcePath()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// 元素数量
        /// </summary>
        /// <returns></returns>
        public virtual int ElementCount()
        {
            return 0;
        }

        /// <summary>
        /// 初始化每个元素
        /// </summary>
        public virtual void OnInitializeElement(GameObject go,int dataIndex)
        {
        }

        public IEnumerator WaitForFinishInitializeElementAsync()
        {
            // Unlike the other forwarders, this one accepts a missing content and simply ends the
            // coroutine.
            if (null == UiMultiWrapContent)
            {
                yield break;
            }
            yield return UiMultiWrapContent.WaitForSetUpdateRectElementAsync();
        }

        /// <summary>
        /// 销毁每个元素
        /// </summary>
        public virtual void OnDestroyElement(GameObject go, int dataIndex)
        {
        }

        
        /// <summary>
        /// 获取元素对应的数据索引
        /// </summary>
        public virtual int GetElementIndexFunc(int dataIndex)
        {
            // By default, every data index maps to 0.
            return 0;
        }

        public void RefreshAll()
        {
            UiMultiWrapContent.RefreshAll();
        }
            
        public void Refresh(int dataIndex)
        {
            UiMultiWrapContent.Refresh(dataIndex);
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            return UiMultiWrapContent.GetByDataIndex(dataIndex);
        }

        public void SetScrollbarValue(float value, float changeTime = 0)
        {
            UiMultiWrapContent.SetScrollbarValue(value,changeTime);
        }

        public float GetScrollbarValue()
        {
            return UiMultiWrapContent.GetScrollbarValue();
        }
    }
}
