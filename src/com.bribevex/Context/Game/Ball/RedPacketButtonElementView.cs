/*
 * Shows one of two red-packet buttons, depending on whether RedPacketManager reports red cash,
 * plus a shake on the GetAD icon and a brief reward animation. Init must run first: it sets the
 * starting visibility, builds the paused shake sequence and binds both click handlers. Refresh
 * acts only once RedPacketManager has initialized, and RedPacketButtonParameter chooses whether to
 * play the animation and whether to redraw the buttons.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace com.bribevex.Context.Game.Ball
{
    public class RedPacketButtonParameter
    {
        /// <summary>
        /// 是否播放红包获得动画
        /// </summary>
        public bool IsCanPlayRedPacketAnimation;
        /// <summary>
        /// 是否刷新按钮
        /// </summary>
        public bool IsRefreshButton;
    }
    /// <summary>
    /// 红包按钮显示 界面有两个按钮，一个是提现按钮，一个是获得红包按钮，两个按钮同时只能显示一个；
    /// </summary>
    public class RedPacketButtonElementView : UIElementView
    {
        /// <summary>
        /// Shake amplitude in degrees and duration in seconds of each rotation step.
        /// </summary>
        private const float animEuler = 30;
        private const float animTime = 0.05f;
        [AutoUIInject("GetCash")]
        public EventTriggerListener GetCash;

        [AutoUIInject("GetAD/Icon")]
        public EventTriggerListener GetAD;

        [AutoUIInject("GetAD/Icon")]
        public Image GetADIcon;
        
        [AutoUIInject("GetCash/Text")]
        public Text GetCashText;

        [AutoUIInject("RedPacketAnimation")] public GameObject RedPacketAnimation;

        /// <summary>
        /// Created in Init, so Refresh must not run before Init.
        /// </summary>
        private Sequence getADAnim;
        public RedPacketButtonElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
            
        }

        public void Refresh(RedPacketButtonParameter parameter)
        {
            if (RedPacketManager.IsInitSuccess)
            {
                // The reward animation plays only when the Turntable UI is not active, the caller
                // allows it and red cash is present; it is hidden again after 1.3 seconds.
                if (!Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.Turntable)&&parameter.IsCanPlayRedPacketAnimation && RedPacketManager.Instance.isHaveRedCash)
                { 
                    RedPacketAnimation.SetActiveSilent(true);
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            RedPacketAnimation.SetActiveSilent(false);
                        }, 1.3f);
                            
                    
                }
                if (!parameter.IsRefreshButton)
                {
                    return;
                }

                // Exactly one button is visible: GetCash without red cash, or with it the GetAD
                // parent, since GetAD itself binds to the Icon child.
                var isHaveCash = RedPacketManager.Instance.isHaveRedCash;
                GetCash.gameObject.SetActiveSilent(!isHaveCash);
                GetAD.transform.parent.gameObject.SetActiveSilent(isHaveCash);

                GetCashText.text = RedPacketManager.Instance.cashNum.text;
                // The shake runs only while the GetAD button is visible.
                if (RedPacketManager.Instance.isHaveRedCash)
                {
                    getADAnim.Play();
                }
                else
                {
                    getADAnim.Pause();
                }
            }

        }
        
        public void Init()
        {
            // The whole element stays hidden when BallModel.IsNotShowRed is true, and both buttons
            // start hidden until Refresh decides.
            Transform.gameObject.SetActiveSilent(!Singleton<BallModel>.Instance.IsNotShowRed());
            GetCash.gameObject.SetActiveSilent(false);
            GetAD.transform.parent.gameObject.SetActiveSilent(false);
            RedPacketAnimation.SetActiveSilent(false);
            getADAnim = DOTween.Sequence();
            // Seven 0.05 s steps swing the icon between -30 and +15 degrees on z and settle at
            // -11, then wait 1 s, about 1.35 s per pass. Infinite Yoyo loops replay it backwards
            // on alternate passes, and it stays paused until Refresh plays it.
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler/2), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler/2), animTime));
            
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, animEuler/2), animTime));
            getADAnim.Append(GetADIcon.transform.DORotate(new Vector3(0, 0, -11f), animTime));
            getADAnim.AppendInterval(1);
            getADAnim.SetLoops(-1,LoopType.Yoyo);
            getADAnim.Pause();
            GetCash.OnClickDelegate = (go,data) =>
           {
               ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                   {UIName = UIDefine.Name.MoneyMain});
               
           };
            GetAD.OnClickDelegate = (go,data) =>
            {
                Singleton<ImportedActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;
                RedPacketManager.Instance.GetADHandler(true);
                
            };



        }
    }
}
