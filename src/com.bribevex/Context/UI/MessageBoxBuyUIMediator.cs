/*
 * Mediator for the purchase confirmation box: it hooks the view's click signal to OnClick and maps
 * the Quit trigger to a close request for this view. The purchase and cancel buttons are bound by
 * the view from its show parameters.
 */
using System.Collections.Generic;
using cfg.tables;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.context.api;

namespace com.bribevex.Context.UI
{

/// <summary>
/// 购买确认提示框 两个按钮
/// </summary>
    public class MessageBoxBuyUIMediator : UIBaseUIMediator
    {
        #region Injected
        
        [Inject]
        public MessageBoxBuyUIView View { get; set; }
        
        #endregion
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Quit only dispatches the close signal with the view's UIName, so neither the confirm
            // nor the cancel action runs.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                {
                    View.Quit, () =>
                    {
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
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
