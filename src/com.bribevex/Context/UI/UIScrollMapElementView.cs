/*
 * Map-style counterpart of UIScrollElementView that drives a UIMapScrollViewContent found under
 * its Transform and uses two-axis Vector2 scroll positions. OnRegister locates the content.
 * InitUIWrapContent passes it the subclass's prefab path, count, element callbacks and an index
 * function, and the other methods forward to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.Events;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// The class is not abstract, but its only constructor is protected, so instances come only
    /// from subclasses.
    /// </summary>
    public class UIScrollMapElementView : UIElementView, IUIContentElementView
    {
        #region 属性字段
        public UIMapScrollViewContent UIMapWrapContent;

            protected UIScrollMapElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
                : base(elementViewTransform, onClickDelegate)
            {
            }

            #endregion

            #region 统一回调函数

            public override void OnRegister()
            {
                //找到循环滑动窗口
                UIMapWrapContent = Transform.gameObject.GetComponentInChildren<UIMapScrollViewContent>();
            }

            /// <summary>
            /// 初始化循环滑动控件
            /// </summary>
            protected void InitUIWrapContent(Action setUpdateContentSize = null)
            {
                // GetElementIndexFunc fills the slot that the list variant leaves null; its
                // default returns 0 for every data index.
                UIMapWrapContent.Init(GetElementPrefabResourcePath(), ElementCount(),
                    OnInitializeElement, OnDestroyElement, setUpdateContentSize,GetElementIndexFunc);
            }

            protected void OnValueChangedAddListener(UnityAction<Vector2> onValueChanged)
            {
                // Hooks into the content's ScrollRect, so call it after OnRegister; the listener
                // receives the normalized Vector2 position on each scroll change.
                UIMapWrapContent.ScrollRect.onValueChanged.AddListener(onValueChanged);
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
                // Ends at once when OnRegister found no content.
                if (null != UIMapWrapContent)
                {
                    yield return UIMapWrapContent.WaitForSetUpdateRectElementAsync();
                }
            }

            /// <summary>
            /// 销毁条目
            /// </summary>
            public virtual void OnDestroyElement(GameObject go, int dataIndex)
            {
                
            }

            public virtual int GetElementIndexFunc(int dataIndex)
            {
                return 0;
            }

            public void SetScrollbarValue(Vector2 value, float changeTime=0)
            {
                UIMapWrapContent.SetScrollbarValue(value,changeTime);
            }

            public Vector2 GetScrollbarValue()
            {
                return UIMapWrapContent.GetScrollbarValue() ;
            }
            #endregion
    }
}
