/*
 * Binds the dividend popup view. The view's click signal goes to the inherited OnClick, and the
 * Quit trigger plays the close sound and closes the popup by its UIName. The trigger map is built
 * before base.OnRegister and set to null after base.OnRemove, which also drops the click listener.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.Mediator;
using com.proxy;
using com.bribevex.Context.Game3D.Manager;
using com.bribevex.Context.UI;
using com.bribevex.Core;
using UnityEngine;
using com.bribevex.Context.Game.Activity;
using DG.Tweening;

namespace com.bribevex.Activity
{
    /// <summary>
    /// 红利奖励界面
    /// </summary>
    public class DividendScrpUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public DividendScrpUIView View { get; set; }

        
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new System.Collections.Generic.Dictionary<SDK.UI.EventTriggerListener, System.Action>()
            {
            { View.Quit, () =>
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
