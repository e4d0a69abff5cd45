/*
 * Holds the widgets of a two-button message box and fills them from the show parameters once the
 * panel is shown. Parameter slots are fixed by position: 0 and 1 are the left and right click
 * actions, 2 to 4 the title, tip and warning texts, and 5 an optional TableTemplateMessageBox
 * supplying button labels.
 */
using UnityEngine;
using System;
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
    public class MessageBoxUIView : UIBaseUIView
    {
        #region Field
        [AutoUIInject("Panel/LeftButton")] public EventTriggerListener LeftButton;
        [AutoUIInject("Panel/RightButton")] public EventTriggerListener RightButton;
        [AutoUIInject("Panel/Title/Text")] public Text Title;
        [AutoUIInject("Panel/TipText")] public Text TipText;
        [AutoUIInject("Panel/WarningTipText")] public Text WarningTipText;
        [AutoUIInject("Panel/LeftButton/Text")] public Text LeftBtnName;
        [AutoUIInject("Panel/RightButton/Text")] public Text RightBtnName;

        /// <summary>
        /// Public so the mediator can invoke them when a button is clicked; Init replaces them on
        /// every show.
        /// </summary>
        public Action LeftButtonClickAction;
        public Action RightButtonClickAction;

        #endregion Field

        #region Function

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Init();
        }

        private void Init()
        {
            // Each read passes a fallback of null or empty string for its slot.
            LeftButtonClickAction = ShowParams.GetParam<Action>(0, null);
            RightButtonClickAction = ShowParams.GetParam<Action>(1, null);
            Title.text = ShowParams.GetParam(2, string.Empty);
            TipText.text = ShowParams.GetParam(3, string.Empty);
            WarningTipText.text = ShowParams.GetParam(4, string.Empty);
            var template = ShowParams.GetParam<TableTemplateMessageBox>(5, null);
            // Without a template the button labels keep whatever text they already had.
            if(template == null){ return; };
            // The cancel label goes on the left button and the confirm label on the right.
            LeftBtnName.text = template.CancelText;
            RightBtnName.text = template.ConfirmText;
        }
        #endregion Function
    }
}
