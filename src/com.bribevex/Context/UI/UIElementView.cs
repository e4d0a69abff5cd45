/*
 * Abstract, serializable base for element wrappers built around an existing Transform rather than
 * added as a component; it keeps the Transform, its RectTransform and a click delegate.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    [Serializable]
    public abstract class UIElementView : IUIElementView
    {
        #region 属性字段

        public Transform Transform { get; private set; }
        public RectTransform RectTransform { get; private set; }

        public EventTriggerListener.PointerDelegate OnClickDelegate { get; private set; }

        #endregion

        #region 统一回调函数

        protected UIElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
        {
            Transform = elementViewTransform;
            // Null when the object has no RectTransform.
            RectTransform = elementViewTransform.GetComponent<RectTransform>();

            OnClickDelegate = onClickDelegate;
        }

        /// <summary>
        /// Empty hook; the scroll subclasses override it to locate their scroll content.
        /// </summary>
        public virtual void OnRegister()
        {

        }

        #endregion
    }
}
