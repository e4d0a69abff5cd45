/*
 * Mediator for the second two-button message box: it subscribes the base OnClick handler to the
 * view's click signal before base registration. On removal it unsubscribes the handler and clears
 * the event-trigger action table. Both button actions come from the view's show parameters.
 */
using System;
using System.Data.SqlTypes;
using cfg.tables;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using DragonBones;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

namespace com.bribevex.Context.UI
{
/// <summary>
/// 提示框2 两个按钮
/// </summary>
    public class MessageBox2UIMediator : UIBaseUIMediator
    {
        #region Injected
        
        [Inject]
        public MessageBox2UIView View { get; set; }
        
        #endregion
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
