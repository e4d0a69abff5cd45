/*
 * Gives a view's Transform and RectTransform, plus an OnClick that receives the clicked GameObject
 * and its pointer event data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using com.bribevex.Common;


namespace com.bribevex.Common
{
    /// <summary>
    /// 自动注入的UI界面继承这个接口
    /// 便于DUIManager识别并且分发点击回调
    /// </summary>
    public interface IAutoInjectUI
    {
        Transform Transform { get; }

        RectTransform RectTransform { get; }

        void OnClick(GameObject go, PointerEventData eventData);
    }
}
