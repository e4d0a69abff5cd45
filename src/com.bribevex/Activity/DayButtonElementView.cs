/*
 * Drives one day button in the server gift view. Initialize turns the zero-based position into a
 * one-based day number. It enables the button only for days up to the parent's
 * serverGiftState.playerEnteredDay and sets the matching sprite. Tapping an enabled day passes
 * this button to the parent's SelectedDayButton, and tapping a locked day shows a prompt with that
 * day. The parent uses Refresh to highlight the selection and SetRedDot to toggle the marker.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Activity
{
    public class DayButtonElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public Image BtnStateImage;
        [AutoUIInject(true)]
        public EventTriggerListener dayBtn;
        [AutoUIInject("Text")]
        public LinkImageText dayText;

        [AutoUIInject("RedDot")]
        public Image RedDot;

        /// <summary>
        /// Set in Initialize and read by Refresh and the click handler, so locked days never get
        /// the normal or selected sprite.
        /// </summary>
        private bool btnEnabled = false;
        public int index;
        public void Initialize(ServerGiftUIView serverGiftUIView, int index)
        {
            // Stored one-based, so position 0 is day 1. With playerEnteredDay 3, days 1 to 3 are
            // enabled and day 4 onward are locked.
            this.index = index + 1;
            dayText.text = ManagerMediator.TextDict.GetString(TextDictType.DayEach, index + 1);
            if (this.index <= serverGiftUIView.serverGiftState.playerEnteredDay)
            {
                RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Activity_Button_QianDao1);
                btnEnabled = true;
            }
            else
            {
                RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Activity_Button_QianDao3);
                btnEnabled = false;
            }
            dayBtn.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                if (!btnEnabled)
                {
                    UISignalManager.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DayOpenTitle, this.index));
                }
                else
                {
                    serverGiftUIView.SelectedDayButton = this;
                }


            };
        }

        /// <summary>
        /// Switches an enabled button between the selected and the normal sprite; a locked button
        /// keeps its locked sprite whatever shouldActive is.
        /// </summary>
        public void Refresh(bool shouldActive)
        {
            if (btnEnabled)
            {
                if (shouldActive)
                {
                    RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Activity_Button_QianDao2);
                }
                else
                {
                    RSpriteLoader.SetSprite(BtnStateImage, SpriteId.Activity_Button_QianDao1);
                }
            }
        }

        public void SetRedDot(bool shouldShow)
        {
            GameObjectHelper.SetActiveSilent(RedDot.gameObject, shouldShow);
        }

    }
}
