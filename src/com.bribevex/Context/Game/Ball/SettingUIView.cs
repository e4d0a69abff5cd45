/*
 * Runs the settings panel, which has sound-effect and shake toggles and two buttons that open web
 * pages. Each toggle is a pair of On and Off objects, and only one of them is active. The active
 * one mirrors a flag in the saved system record. A toggle event plays the click sound, flips the
 * flag, saves the record and then redraws the pair, so the screen always matches what was stored.
 * The page buttons open their links through Application.OpenURL.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 设置界面View
    /// </summary>
    public class SettingUIView : BallBaseUIView
    {
        private string _url = "http://cdn.example/notice/notice.html";
        private string _privateurl = "https://cdn.example/notice/private.html";
        private string _serviceurl = "https://cdn.example/notice/service.html";

        [AutoUIInject("Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("Panel/Shake/On")]
        public EventTriggerListener ShakeOn;

        [AutoUIInject("Panel/Shake/Off")]
        public EventTriggerListener ShakeOff;

        [AutoUIInject("Panel/Music/On")]
        public EventTriggerListener MusicOn;

        [AutoUIInject("Panel/Music/Off")]
        public EventTriggerListener MusicOff;

        [AutoUIInject("Panel/Line/Player")]
        public EventTriggerListener Player;

        [AutoUIInject("Panel/Line/Private")]
        public EventTriggerListener Private;

        /// <summary>
        /// Syncs both toggle pairs with the saved flags each time the panel is shown.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            SetMusic();
            SetShake();
        }

        private void SetMusic()
        {
            // When sound is on, the On object is shown and Off is hidden, and the reverse when it
            // is off.
            bool isOn = ManagerMediator.GameRecord.System.IsSoundEffectOn;
            GameObjectHelper.SetActiveSilent(MusicOn.gameObject, isOn);
            GameObjectHelper.SetActiveSilent(MusicOff.gameObject, !isOn);
        }
        private void SetShake()
        {
            bool isOn = ManagerMediator.GameRecord.System.IsShakeEffectOn;
            GameObjectHelper.SetActiveSilent(ShakeOn.gameObject, isOn);
            GameObjectHelper.SetActiveSilent(ShakeOff.gameObject, !isOn);
        }
        public void ShakeEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // The flag is flipped and saved before SetShake, so the redraw reads the new value.
            ManagerMediator.GameRecord.System.IsShakeEffectOn = !ManagerMediator.GameRecord.System.IsShakeEffectOn;
            ManagerMediator.GameRecord.SaveSystem();
            SetShake();
        }
        public void MusicEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Same order as ShakeEvent: flip, save, then redraw the music pair.
            ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
            ManagerMediator.GameRecord.SaveSystem();
            SetMusic();
        }

        public void OpenPrivateUrl()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Debug.LogError("url clicked");
            Application.OpenURL(_privateurl);
        }
        public void OpenServiceUrl()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Debug.LogError("url clicked");
            Application.OpenURL(_serviceurl);
        }
    }
}
