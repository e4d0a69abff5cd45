/*
 * Validates and stores the real-name form. The confirm button runs Submit, which requires both
 * fields to be non-empty. It then writes the fields to the system record, saves it and closes the
 * view.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Player
{
    public class RealNameAuthenticationUIMediator : UIMediator
    {
        [Inject] public RealNameAuthenticationUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Confirm, Submit },
            };
            base.OnRegister();
        }

        private void Submit()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Only the exact empty string is rejected, so whitespace-only input passes. The name
            // is checked first, so at most one prompt appears per press.
            if (View.NameInput.text == "")
            {
                UISignalManager.ShowPromptSignal.Dispatch("请输入姓名");
                return;
            }
            if (View.IdCardInput.text == "")
            {
                UISignalManager.ShowPromptSignal.Dispatch("请输入身份证号");
                return;
            }
            ManagerMediator.GameRecord.System.Name = View.NameInput.text;
            ManagerMediator.GameRecord.System.IdCard = View.IdCardInput.text;
            // Saved before the close dispatch, so the entries are stored by the time the view goes
            // away.
            ManagerMediator.GameRecord.SaveSystem();
            UISignalManager.CloseUISignal.Dispatch(View.UIName);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
