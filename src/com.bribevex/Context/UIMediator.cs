/*
 * Base mediator for UI that routes clicks from EventTriggerListeners to actions. OnRegister
 * flattens array bindings into single-listener entries, and OnClick looks up and runs the action
 * for the clicked listener. Subclasses must fill both dictionaries before calling base.OnRegister.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context
{
    public abstract class UIMediator : MediatorBase
    {

        /// <summary>
        /// 所有单个的界面OnClick事件
        /// </summary>
        protected IDictionary<EventTriggerListener, Action> ViewEventTriggerActions;

        /// <summary>
        /// 所有单个带参数的OnClick事件
        /// </summary>
        protected IDictionary<EventTriggerListener[], Action<int>> ArrayViewEventTriggerActions;

        /// <summary>
        /// 通常用于注册事件
        /// </summary>
        public override void OnRegister()
        {
            // With no array bindings there is nothing to flatten, and ViewEventTriggerActions is
            // not checked.
            if (ArrayViewEventTriggerActions == null)
            {
                return;
            }

            if (ViewEventTriggerActions == null)
            {
                LogManager.LogError("ViewEventTriggerActions is null\n1、base.OnRegister() 调用在 ViewEventTriggerActions  和 ArrayViewEventTriggerActions 实例化之后\n2、如果只实例化 ArrayViewEventTriggerActions ，请也实例化ViewEventTriggerActions");
                return;
            }
          
            
            foreach (var item in ArrayViewEventTriggerActions)
            {
                for (var i = 0; i < item.Key.Length; i++)
                {
                    // Copying i gives each closure its own index; capturing i directly would make
                    // every action see the loop's final value.
                    var index = i;
                    // Each listener gets an action that passes its position in the array, and a
                    // listener already present makes Add throw on a standard Dictionary.
                    ViewEventTriggerActions.Add(item.Key[i], () =>
                    {
                        item.Value(index);
                    });
                }
            }
        }

        protected virtual void OnDestroy()
        {
            OnRemove();
        }

        public virtual void CloseUI()
        {
            OnRemove();
            Destroy(gameObject);
        }

        protected virtual void OnClick(EventTriggerListener eventTriggerListener)
        {
            Action viewEvent;
            // Clicks on listeners without an entry are ignored.
            if (!ViewEventTriggerActions.TryGetValue(eventTriggerListener, out viewEvent))
            {
                return;
            }
            viewEvent?.Invoke();
        }
    }
}
