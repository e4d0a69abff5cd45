/*
 * Binds the settings view's buttons to actions. OnRegister subscribes the click signal, maps each
 * button to an action and then calls the base registration. OnRemove calls the base first, then
 * unsubscribes and clears the map.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 设置界面Mediator
    /// </summary>
    public class SettingUIMediator : BallBaseUIMediator
    {
        [Inject]
        public SettingUIView View { get; set; }

        public override void OnRegister()
        {
            //监听按钮点击事件
            View.OnClickSignal.AddListener(OnClick);

            // Each On/Off pair shares one toggle handler, because only one of the two objects is
            // active at a time.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.ShakeOn, () => { View.ShakeEvent(); } },
                { View.ShakeOff, () => { View.ShakeEvent(); } },
                { View.MusicOn, () => { View.MusicEvent(); } },
                { View.MusicOff, () => { View.MusicEvent(); } },
                { View.Player, () => { View.OpenServiceUrl(); } },
                { View.Private, () => { View.OpenPrivateUrl(); } }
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
