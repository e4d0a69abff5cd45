/*
 * Mediates a two-button message box. On register it wires the view's click signal to the shared
 * OnClick handler and maps each button to a handler. That handler first runs the action the view
 * read from its show parameters, then dispatches a close request for the view's UIName. The
 * mapping is built on register and dropped on remove.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using A.Plugins;
using com.bribevex.Common;
using com.bribevex.UI;
using com.bribevex.GameCore;
using strange.extensions.mediation.impl;
using Random = UnityEngine.Random;
using strange.extensions.command.impl;
using DG.Tweening;
using LitJson;
using com.bribevex.SDK;
using strange.extensions.context.api;
using Debug = UnityEngine.Debug;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using UnityEngine.Video;
using UnityEngine.EventSystems;


namespace com.bribevex.Context.UI
{
    public class MessageBoxUIMediator : UIBaseUIMediator
    {
        #region View
        [Inject]
        public MessageBoxUIView View { get; set; }

        #endregion View

        #region Function
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Built before base.OnRegister() runs, so that base call already sees both button
            // entries.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                {
                    View.LeftButton,
                    () =>
                    {
                        // The action may be absent when the caller passed none; the box still
                        // closes either way.
                        if (View.LeftButtonClickAction != null)
                        {
                            View.LeftButtonClickAction();
                        }
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {
                    View.RightButton,
                    () =>
                    {
                        if (View.RightButtonClickAction != null)
                        {
                            View.RightButtonClickAction();
                        }
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Teardown runs in reverse of OnRegister: base first, then the listener and the map
            // are released.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
        #endregion Function
    }
}
