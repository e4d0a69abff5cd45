/*
 * Mediator for the one-button message box: besides routing the view's click signal to OnClick, it
 * gives the view's Cancel trigger a fixed action. That action plays the close sound and asks the
 * UI signal manager to close this view by name.
 */
using System.Collections.Generic;
using cfg.tables;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.context.api;

namespace com.bribevex.Context.UI
{

/// <summary>
/// 提示框3 一个按钮
/// </summary>
    public class MessageBox3UIMediator : UIBaseUIMediator
    {
        #region Injected
        
        [Inject]
        public MessageBox3UIView View { get; set; }
        
        #endregion
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The table is filled before base.OnRegister runs and is reset to null in OnRemove.
            // Cancel's behaviour lives here, while Confirm's action comes from the show parameters
            // in the view.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                {
                    View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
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
