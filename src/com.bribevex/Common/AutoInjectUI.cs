/*
 * Base component for injected UI parts. TouchAutoInjectUI returns the existing component of the
 * requested type, or adds one and has the AutoUIInjectFactory singleton fill its fields.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Common
{
    /// <summary>
    /// 自动注入的界面部件: 第一次挂到节点上时按[AutoUIInject]字段注入子节点
    /// </summary>
    public class AutoInjectUI : MonoBehaviour, IAutoInjectUI
    {
        public Transform Transform
        {
            get { return transform; }
        }

        public RectTransform RectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>注入的点击都会到这里; 部件自己在按钮上设置点击处理, 所以这里不做事</summary>
        public virtual void OnClick(GameObject go, PointerEventData eventData)
        {
        }

        /// <summary>取节点上type类型的部件, 没有则挂上并注入</summary>
        public static object TouchAutoInjectUI(GameObject go, Type type)
        {
            Component ui = go.GetComponent(type);
            if (null != ui)
            {
                // An existing component is returned as it is, without being injected again.
                return ui;
            }
            ui = go.AddComponent(type);
            // The type must implement IAutoInjectUI; otherwise this cast throws
            // InvalidCastException after the component has already been added.
            Singleton<AutoUIInjectFactory>.Instance.GetUIInject((IAutoInjectUI)ui);
            return ui;
        }

        public static T TouchAutoInjectUI<T>(GameObject go) where T : AutoInjectUI
        {
            return TouchAutoInjectUI(go, typeof(T)) as T;
        }
    }
}
