/*
 * Mediator for the connection-failure box: it subscribes the base OnClick handler to the view's
 * click signal before base registration. After base removal it unsubscribes the handler and clears
 * the event-trigger action table. Button behaviour comes from the view's show parameters.
 */
using System;
using cfg.tables;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

namespace com.bribevex.Context.UI
{
/// <summary>
/// 通讯建立失败
/// </summary>
    public class MessageBoxConnectionUIMediator : UIBaseUIMediator
    {
        #region Injected
        
        [Inject]
        public MessageBoxConnectionUIView View { get; set; }
        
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
