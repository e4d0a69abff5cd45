/*
 * Drives the ball game's main HUD. After the view is shown, it fills in gold, red-packet money,
 * level, score, remaining balls and item counts from Model. It also keeps a head-icon light
 * turning through a looped task, which OnHide stops. Each item button either spends owned stock or
 * grants the item through a rewarded video, then hands the effect to the game as an NResponder
 * event. Restart stops the model's red-packet timer before opening the restart UI, and that UI's
 * OnHide starts the timer again. The public Set* methods each rewrite only their own widgets from
 * Model.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Ball.Responder;
using NativeElement;
using System;
using Common.Debugger;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game.Activity;
using com.bribevex.nativecode;
using TMPro;

namespace com.bribevex.Context.Game.Ball
{
    public class BallMainUIView: BallBaseUIView
    {
        [AutoUIInject("Gold/Value")]
        public Text Gold;
        [AutoUIInject("MyRed")]
        public EventTriggerListener MyRed;
        [AutoUIInject("MyRed/Value")]
        public Text RedPacketMoney;
        [AutoUIInject("Panel")]
        public GameObject Panel;
        /// <summary>
        /// Bound to the same node as Panel. SetPanelScale configures and plays this tween to scale
        /// the panel.
        /// </summary>
        [AutoUIInject("Panel")]
        public com.bribevex.SDK.Tween PanelTween;
        [AutoUIInject("Panel/NoScale")]
        public GameObject NoScale;
        [AutoUIInject("Panel/LevelScore/Level")]
        public UITextSlider LevelProgress;
        [AutoUIInject("Panel/LevelScore/Level/CurrentLevel/Value")]
        public Text CurrentLevel;
        [AutoUIInject("Panel/LevelScore/Level/NextLevel/Value")]
        public Text NextLevel;
        [AutoUIInject("Panel/LevelScore/CurrentScore/Value")]
        public Text CurrentScore;
        [AutoUIInject("Panel/LevelScore/HighScore/Value")]
        public Text HighScore;
        //Boom
        [AutoUIInject("Panel/NoScale/Boom")]
        public EventTriggerListener Boom;
        [AutoUIInject("Panel/NoScale/Boom/LuXiang")]
        public GameObject BoomVideo;
        [AutoUIInject("Panel/NoScale/Boom/Num")]
        public GameObject BoomNum;
        [AutoUIInject("Panel/NoScale/Boom/Num/Value")]
        public Text BoomNumValue;
        //ColorBall
        [AutoUIInject("Panel/NoScale/ColorBall")]
        public EventTriggerListener ColorBall;
        [AutoUIInject("Panel/NoScale/ColorBall/LuXiang")]
        public GameObject ColorBallVideo;
        [AutoUIInject("Panel/NoScale/ColorBall/Num")]
        public GameObject ColorBallNum;
        [AutoUIInject("Panel/NoScale/ColorBall/Num/Value")]
        public Text ColorBallNumValue;
        //GeXingHua
        [AutoUIInject("Panel/NoScale/GeXingHua")]
        public EventTriggerListener GeXingHua;
        [AutoUIInject("Panel/NoScale/HeadIconLayout/Turn")]
        public EventTriggerListener Turn;
        [AutoUIInject("Panel/NoScale/HeadIconLayout/Turn/Light")]
        public Transform Light;
        [AutoUIInject("Panel/NoScale/BallNum")]
        public TextMeshProUGUI BallNum;

        [AutoUIInject("Panel/NoScale/RedPacketButtonElementView")]
        public RedPacketButtonElementView RedPacketButtonView;
        //金币红包
        [AutoUIInject("Panel/NoScale/HeadIconLayout/PassRedPacket")]
        public EventTriggerListener PassRedPacket;
        [AutoUIInject("Panel/NoScale/PassRedPacketView")]
        public GameObject PassRedPacketView;
        [AutoUIInject("Panel/NoScale/PassRedPacketView/GetRedPacket")]
        public EventTriggerListener GetRedPacket;
        [AutoUIInject("Panel/NoScale/PassRedPacketView/GoToAnswer")]
        public EventTriggerListener PassRedPacketGoToSnswer;
        //GuidGame
        [AutoUIInject("Panel/NoScale/StartBeginnerGuid")]
        public GameObject StartBeginnerGuid;

        [AutoUIInject("Panel/NoScale/ChangeTable")]
        public EventTriggerListener ChangeTable;
        [AutoUIInject("Panel/NoScale/Setting")]
        public EventTriggerListener Setting;
        [AutoUIInject("Panel/NoScale/Restart")]
        public EventTriggerListener Restart;
        [AutoUIInject("Panel/NoScale/GotoLevel")]
        public GameObject GoToLevel;
        [AutoUIInject("Panel/NoScale/GotoLevel/GotoLevelBtn")]
        public EventTriggerListener GotoLevel;
        [AutoUIInject("Panel/NoScale/GotoLevel/LevelInputField")]
        public InputField LevelInputField;
        [AutoUIInject("Panel/NoScale/HeadIconLayout/Phone")]
        public EventTriggerListener Phone;
        [AutoUIInject("Panel/NoScale/HeadIconLayout/Phone/RedDot")]
        public GameObject PhoneRedDot;
        [AutoUIInject("Panel/NoScale/HeadIconLayout/Phone/RedDot/Times")]
        public Text PhoneTimes;

        [AutoUIInject("Panel/NoScale/LevelProgress/Level/Value")]
        public Text LevelValue;
        [AutoUIInject("Panel/NoScale/LevelProgress/Progress")]
        public Text LevelProgressPercent;
        
        /// <summary>
        /// Step index of the spinning light, kept between ticks. LightAni advances it and wraps it
        /// to 0 at 24.
        /// </summary>
        int shineRotateStep = 0;
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            ContextEntranceUtils.CanShellDestory = true;
            // The level-jump input area starts hidden every time the view is shown.
            GameObjectHelper.SetActiveSilent(GoToLevel, false);

            // Init is called before Refresh. This first refresh updates the button without playing
            // the red-packet animation.
            RedPacketButtonView.Init();
            RedPacketButtonView.Refresh(new RedPacketButtonParameter{
                IsCanPlayRedPacketAnimation = false,
                IsRefreshButton = true,
            });
            // The red-packet money label is only filled when the manager instance exists.
            // Otherwise it keeps its previous text.
            if(com.bribevex.SDK.RedPacket.RedPacketManager.Instance != null)
            {
                SetRedPacketMoney(com.bribevex.SDK.RedPacket.RedPacketManager.Instance.playerMoney);
            }

            //金币红包
            GameObjectHelper.SetActiveSilent(PassRedPacket.gameObject, !Model.IsNotShowRed());
            //换皮肤
            GameObjectHelper.SetActiveSilent(Turn.gameObject, !Model.IsNotShowRed());
            //打电话
            GameObjectHelper.SetActiveSilent(Phone.gameObject, !Model.IsNotShowRed());
            RefreshPhone();

            // The Set* calls below refresh every HUD section from Model in one pass.
            SetLevelProgress();
            SetScore();
            SetBallNum();
            SetItem();
            SetBeginnerGuid(false);
            // Resets the panel to full size and shows NoScale, undoing any shrunken state left by
            // SetPanelScale.
            Panel.transform.localScale = Vector3.one;
            GameObjectHelper.SetActiveSilent(NoScale, true);
            Model.RestartCheckRedPackageTime();
            // MyRed uses the same IsNotShowRed rule as the pass red-packet, skin and phone icons.
            GameObjectHelper.SetActiveSilent(MyRed.gameObject, !Model.IsNotShowRed());
            AllSDKManager.InitSDK();
            // Starts the looped light rotation. OnHide stops it through the "LightMainAni" group.
            LightAni();
        }
        public void SetRedPacketMoney(float money)
        {
            RedPacketMoney.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, money);
        }

        /*
         * PhoneSignMs 上次签到时间
         * HaveChouJiangTimes 抽奖次数
         * 需求： 1. 每天都显示抽奖，每天登入显示一次。未抽完显示数字，抽完后显示0.且每天登入该界面时抽奖图标抖动
         *        2. 首次登入游戏时，界面显示1次抽奖机会，若未抽奖直接退出。第二次登入显示2次抽奖机会
         */
        public void RefreshPhone()
        {
            // When red content is hidden, the phone icon's text, animation and red dot are left
            // untouched.
            if (!Model.IsNotShowRed())
            {
                bool isTodaySign =
                    ManagerMediator.SystemTimeManager.IsToday(
                        Singleton<ActivityModel>.Instance.phoneSignMs);

                // A day that has not been signed yet adds one pending draw to the stored count.
                // For example, 2 stored draws with no sign today shows 3, and 0 stored draws after
                // signing today shows 0.
                PhoneTimes.text = (Singleton<ActivityModel>.Instance.HaveChouJiangTimes + (isTodaySign ? 0 : 1))
                                  .ToString();
                // The icon animates while any draw is pending, whether stored or from today's
                // unsigned day.
                bool isPlayVideo = Singleton<ActivityModel>.Instance.HaveChouJiangTimes > 0 || !isTodaySign;
                if (isPlayVideo)
                {
                    Phone.GetComponent<Animation>().Play();
                    GameObjectHelper.SetActiveSilent(PhoneRedDot, true);
                }
                else
                {
                    Phone.GetComponent<Animation>().Stop();
                    // Stopping the Animation does not restore the pose, so the rotation is zeroed
                    // here to leave the icon upright.
                    Phone.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    GameObjectHelper.SetActiveSilent(PhoneRedDot, false);
                }
            }
        }
        private void SetPrivateAgreement()
        {
            //如果是腾讯渠道，并且没有签过用户协议，弹出登录界面
            if (NativeCodeGlobalInterface.GetPackageName().Equals("com.example.ball2048.tx") && !ManagerMediator.GameRecord.Role.HaveAgreement)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.PrivateAgreement,
                });
            }
        }
        
        private void LightAni()
        {
            // Runs every 0.1 seconds under the "LightMainAni" group name, the name OnHide uses to
            // stop it.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                // The angle is step times 15 degrees, and the step wraps at 24, so 24 × 15 = 360
                // degrees. The light therefore turns once every 2.4 seconds in 15-degree jumps.
                RotateLight(shineRotateStep * 15);
                shineRotateStep += 1;
                if (shineRotateStep >= 24) shineRotateStep = 0;
            }, 0.1f, false, "LightMainAni");
        }
        
        private void RotateLight(float angle)
        {
            Light.localEulerAngles = new Vector3(0, 0, angle);
        }

        void ShowBanner()
        {
            LogManager.LogWarning("show banner");
            if (IdiomSDKManager.readyBannerAd())
            {
                IdiomSDKManager.reshowBannerAd();
            }
            else
            {
                LoadBanner();
            }
        }

        public void SetPanelScale(float scale = 1)
        {
            // The tween starts from 0.7 when the target is full size, and from 1 for any other
            // target. For example, SetPanelScale() grows the panel 0.7→1, while
            // SetPanelScale(0.5f) shrinks it 1→0.5.
            float formScale = scale == 1 ? 0.7f : 1;
            PanelTween.ActingType = ActingType.Scale;
            PanelTween.TweenData.Time = 0.5f;
            PanelTween.TweenData.From = new Vector2(formScale, formScale);
            PanelTween.TweenData.To = new Vector2(scale, scale);
            // Yoyo with OutSine easing over 0.5 seconds. How often it repeats depends on the Tween
            // component's own loop settings.
            PanelTween.TweenData.LoopType = LoopType.Yoyo;
            PanelTween.TweenData.DoTweenType = Ease.OutSine;
            PanelTween.PerformActing();
            // The unscaled controls are visible only when the panel is at full size.
            GameObjectHelper.SetActiveSilent(NoScale, scale == 1);
        }

        public void SetBeginnerGuid(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(StartBeginnerGuid, isShow);
        }

        public void SetBallNum()
        {
            // Shows the remaining ball slots as limit minus current balls. For example, a limit of
            // 50 with 12 balls shows 38, formatted through the Multiply text entry.
            BallNum.text = ManagerMediator.TextDict.GetString(TextDictType.Multiply, Model.BallNumsLimit - Model.BallDatas.Count);
        }

        public void SetItem()
        {
            Gold.text = Model.Gold.ToString();
            // For each item, the video icon and the count badge are mutually exclusive. The video
            // icon shows at zero or below, and the badge shows above zero.
            GameObjectHelper.SetActiveSilent(BoomVideo, Model.Boom <= 0);
            GameObjectHelper.SetActiveSilent(BoomNum, Model.Boom > 0);
            BoomNumValue.text = Model.Boom.ToString();

            GameObjectHelper.SetActiveSilent(ColorBallVideo, Model.ColorBall <= 0);
            GameObjectHelper.SetActiveSilent(ColorBallNum,Model.ColorBall>0);
            ColorBallNumValue.text = Model.ColorBall.ToString();
        } 

        public void SetLevelProgress()
        {
            // The slider gets the progress together with the experience that the current level
            // requires.
            LevelProgress.SetValue(Model.Progress, Model.GetLevelBallExp());
            int currentLevel = Model.Level;
            CurrentLevel.text = currentLevel.ToString();
            // The next-level label is always the current level plus one.
            NextLevel.text = (currentLevel + 1).ToString();
        }

        public void SetScore()
        {
            CurrentScore.text = Model.CurrentScore.ToString();
            HighScore.text = Model.HighScore.ToString();
        }

        public void SetPanelState(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(Panel, isShow);
        }

        protected override void OnHide()
        {
            // Stops both periodic activities started in InitAfterShow: the red-packet check and
            // the light loop.
            Model.StopCheckRedPackage();
            ManagerMediator.TaskQueueManager.StopGroup("LightMainAni");
        }

        void LoadBanner()
        {
            IdiomSDKManager.loadBannerAd();
        }

        #region Click

        public void PassRedPacketEvent(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(PassRedPacketView, isShow);
        }

        public void MyRedPacketEvent()
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.RedPacketTiXian,
            });
        }
        public void BoomBallEvent()
        {
            // Owned stock is spent first. The model count drops by one, the HUD counts are
            // refreshed, and the effect is dispatched without any video.
            if (Model.Boom > 0)
            {
                Model.AddItem(4, -1);
                SetItem();
                UseBoom();
                return;
            }

            // On these two conditions the reward is granted straight away, with no video.
            if (ConfigManager.AppInfoConfig.IsAndroidNextVersion()
                || Model.IsAllNotHave)
            {
                BoomBallShowVideoSuccess();
                return;
            }
            if(IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(BoomBallShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // When no video is ready, it only requests a reload. This click grants nothing,
                // and the player has to tap again.
                IdiomSDKManager.reloadVideo();
            }
        }
        public void BoomBallShowVideoSuccess()
        {
            // Reports the reward and fires the effect. Unlike the colour-ball path, it does not
            // change TotalAdsWatched.
            AllSDKManager.RewardReport("rewardSuccess", "useBomb");
            UseBoom();
            
        }

        void UseBoom()
        {
            // The bomb effect itself is handled by whatever listens for "usebombball" on
            // NResponder.
            Singleton<NResponder>.Instance.dispatchEvent("usebombball", null);
        }

        public void ColorBallEvent()
        {
            // Same three-way decision as BoomBallEvent: owned stock, then a direct grant, then a
            // rewarded video or a reload.
            if (Model.ColorBall > 0)
            {
                Model.AddItem(3, -1);
                SetItem();
                UseColorBall();
                return;
            }

            if (ConfigManager.AppInfoConfig.IsAndroidNextVersion()
                || Model.IsAllNotHave)
            {
                ColorBallShowVideoSuccess();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ColorBallShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }

        public void ColorBallShowVideoSuccess()
        {
            // Counts the ad toward the activity's game details before reporting and firing the
            // effect. This also happens on the direct-grant path, where no video played.
            Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
            AllSDKManager.RewardReport("rewardSuccess", "useColorBall");
            UseColorBall();
        }

        void UseColorBall()
        {
            Singleton<NResponder>.Instance.dispatchEvent("usecolorball", null);
        }
        public void ShowVideoFail()
        {
        }
        public void RestartEvent()
        {
            // The red-packet check is paused while the restart dialog is open.
            // BallRestartUIView.OnHide restarts it when that dialog closes.
            Model.StopCheckRedPackage();
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.BallRestart,
            });
        }

        public void GotoLevelEvent()
        {
            // An empty input shows a prompt and leaves the level unchanged.
            if (string.IsNullOrEmpty(LevelInputField.text))
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入关卡等级！！！");
                return;
            }
            int destLv = LevelInputField.text.ToInt();
            // A parsed value of zero or less is rejected, so only positive levels are applied.
            if (destLv <= 0)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(string.Format("请输入有效关卡，> 0"));
                return;
            }
            // The target level is written to Model and to both activity records, and both models
            // are saved before the progress display is refreshed. For example, entering "12" sets
            // all three to 12.
            Model.Level = destLv;
            Singleton<ImportedActivityModel>.Instance.localActivityData.serverGiftState.gameLevel = destLv;
            Singleton<ImportedActivityModel>.Instance.gameDetailData.GameLevel = destLv;
            Singleton<ImportedActivityModel>.Instance.SaveData();
            Model.SaveData();
            SetLevelProgress();
        }
        #endregion
    }
}
