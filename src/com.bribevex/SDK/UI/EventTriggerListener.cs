/*
 * Overrides EventTrigger's click, down and up handlers so each one forwards its GameObject and
 * event data to the matching public delegate. When a delegate is unset, the event is ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// UI节点的点击/按下/抬起事件转成委托
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public delegate void PointerDelegate(GameObject go, PointerEventData eventData);

        /// <summary>
        /// These are plain delegate fields, so assigning with = replaces any earlier handler. Base
        /// methods are not called, so entries in EventTrigger's triggers list for these three
        /// events do not run.
        /// </summary>
        public PointerDelegate OnClickDelegate;
        public PointerDelegate OnDownDelegate;
        public PointerDelegate OnUpDelegate;

        public override void OnPointerClick(PointerEventData eventData)
        {
            OnClickDelegate?.Invoke(gameObject, eventData);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            OnDownDelegate?.Invoke(gameObject, eventData);
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            OnUpDelegate?.Invoke(gameObject, eventData);
        }
    }
}
