/*
 * Runs the turntable screen. On show it reads the config, sets up the pointer with a landing
 * callback, starts a looping light animation, shows gold and fills the six slots from the ZhuanPan
 * table. StartTurntableEvent either spins directly, skips the video or plays a video before
 * Reward. Reward updates the spin counters and, every third spin when red cash is available, opens
 * a red packet instead of spinning. StartLottery picks the target slot and starts the pointer.
 * When the pointer stops, the callback grants the prize and re-enables clicks. A progress bar
 * counts spins toward an extra box, which LingQuEvent claims.
 */
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 头条三转盘界面View
    /// </summary>
    public class TurntableUIView : com.bribevex.Context.Game.Ball.BallBaseUIView
    {
        /// <summary>
        /// Cycles from 0 to 3, and each step is worth 15 degrees of light rotation.
        /// </summary>
        int shineRotateStep = 0;

        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;

        [AutoUIInject("Mask")]
        public EventTriggerListener Close;

        [AutoUIInject("Panel/Bg/Light")]
        public GameObject Light;

        [AutoUIInject("Panel/Gold/Value")]
        public Text Gold;

        [AutoUIInject("Panel/Bg/Light/Light1")]
        public GameObject Light2;

        [AutoUIInject("Panel/Matters/MatterIconView?/Icon", 0, 6)]
        public Image[] Icons;

        [AutoUIInject("Panel/Matters/MatterIconView?/Name", 0, 6)]
        public Text[] Names;

        [AutoUIInject("Panel/Pointer")]
        public ZhuanPanControl Pointer;

        [AutoUIInject("Panel/StartTurn")]
        public EventTriggerListener StartTurn;

        [AutoUIInject("Panel/StartTurn")]
        public Image StartTurnIcon;

        [AutoUIInject("Panel/StartTurn/Free")]
        public GameObject Free;

        [AutoUIInject("Panel/StartTurn/Video")]
        public GameObject Video;

        [AutoUIInject("Panel/LeiJi/Progress/Value")]
        public Image Progress;

        [AutoUIInject("Panel/LeiJi/Progress/Tip")]
        public Text Tip;

        [AutoUIInject("Panel/LeiJi/Button/LingQu")]
        public EventTriggerListener LingQu;

        [AutoUIInject("Panel/LeiJi/Button/UnLingQu")]
        public EventTriggerListener UnLingQu;


        /// <summary>
        /// Set in InitAfterShow before RefreshTruntableState, which divides by its
        /// Extra_Box_Luck_Draw_NUM.
        /// </summary>
        private IdiomConstantsConfig _config;

        /// <summary>
        /// Stored by StartLottery when it is called with a red-packet amount, and paid out by the
        /// pointer callback when the prize is item 2.
        /// </summary>
        private float _money;

        private float _total;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _config = ManagerMediator.ConfigManager.IdiomConstantsConfig;
            TurntableEvent(true);
            LightAni();
            SetGold();

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(tableRow =>
              {
                  // Template ids start at 1, so TemplateId 1 fills slot 0.
                  var index = tableRow.TemplateId - 1;
                  var tableData = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(tableRow.ItemId);
                  if (tableData == null)
                      return;
                  // Slot 1 uses a fixed big red-packet sprite instead of the item's sprite, and a
                  // row whose item is missing is skipped.
                  RSpriteLoader.SetSprite(Icons[index], index == 1 ? SpriteId.Image_ZhuanPan_DaHongBao : tableData.BigSpriteId);
                  LanguageManager.SetText(Names[index], tableRow.Count.ToString());
              });

        }


        /// <summary>
        /// 设置金币
        /// </summary>
        public void SetGold()
        {
            Gold.text = Model.Gold.ToString();
        }


        /// <summary>
        /// 灯光动画
        /// </summary>
        private void LightAni()
        {
            // Every 0.5 seconds the light turns to 0, 15, 30 and then 45 degrees, and wraps back
            // to 0. The group name matches the StopGroup call in OnHide.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                RotateLight(shineRotateStep * 15);
                shineRotateStep++;
                if (shineRotateStep >= 4)
                {
                    shineRotateStep = 0;
                }
            }, 0.5f, false, "LightAni");

        }
        protected override void OnHide()
        {
            base.OnHide();
            ManagerMediator.TaskQueueManager.StopGroup("LightAni");
        }

        private void RotateLight(float angle)
        {
            Light.transform.localEulerAngles = new Vector3(0f, 0f, angle);
        }

        /// <summary>
        /// 三转盘开启事件
        /// </summary>
        /// <param name="isShow"></param>
        public void TurntableEvent(bool isShow)
        {
            // Both opening and closing are ignored while the pointer is spinning.
            if (Pointer.Spinning) return;
            if (isShow)
            {
                Pointer.Init((index) =>
                {
                    // The callback gets the 0-based stop index, so index + 1 looks up its table
                    // row.
                    var tableRow = ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1);
                    if (tableRow == null)
                        return;
                    // Item 2 pays the red-packet amounts that StartLottery stored. Any other item
                    // opens the reward screen with its item id and count.
                    if (tableRow.ItemId == 2)
                    {
                        RedPacketManager.Instance.SetPlayerMoney(_total);
                        RedPacketManager.Instance.ShowHaveOpen(_money);
                    }
                    else
                    {
                        UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                        {
                            UIName = UIDefine.Name.BallGetSomethingSuccess,
                            ShowParams = new object[] { tableRow.ItemId, tableRow.Count }
                        });
                    }
                   
                    // Re-enables the start button once the prize has been handled.
                    RefreshTruntableState(true);
                });
                RefreshTruntableState(true);
            }
            else
            {
                UISignalManager.Instance.CloseUISignal.Dispatch(UIName);
                Model.RestartCheckRedPackageTime();
            }
        }

        /// <summary>
        /// 开始转动
        /// </summary>
        public void StartTurntableEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // A remaining free spin, or any debug build, goes straight to Reward without a video.
            if (Model.RemainTimesTurntable > 0 || Debug.isDebugBuild)
            {
                Reward();
                return;
            }

            // On the next Android version, or when the model reports IsAllNotHave, the video is
            // skipped but still counted as watched.
            if (ConfigManager.AppInfoConfig.IsAndroidNextVersion() || Model.IsAllNotHave)
            {
                ShowVideoSuccess();
                return;
            }

            // If no video is ready, a reload is requested and the tap does nothing more, so the
            // player must tap again.
            if (!IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.reloadVideo();
                return;
            }
            IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
        }

        /// <summary>
        /// 广告视频显示成功的回调
        /// </summary>
        private void ShowVideoSuccess()
        {
            Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
            AllSDKManager.RewardReport("rewardSuccess", "zhuanpan");
            Reward();
        }

        /// <summary>
        /// 奖励
        /// </summary>
        private void Reward()
        {
            // The counters are saved before the spin, so the three-spin check below sees the new
            // total.
            Model.RemainTimesTurntable--;
            Model.TurntableTimes++;
            Model.SaveData();

            // At TurntableTimes 3, 6, 9 and so on, with red cash available, a red packet is opened
            // and the screen waits for the server. No spin starts here; StartLottery is also
            // reachable through the start-lottery signal that the mediator wires to it.
            if (Model.TurntableTimes % 3 == 0 && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash)
            {
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                Singleton<BallModel>.Instance.IsTurnGetRed = true;
                RedPacketManager.Instance.OpenRedPacket();
            }
            else
            {
                StartLottery();
            }
        }

        /// <summary>
        /// 开始抽奖
        /// </summary>
        public void StartLottery(float moeny = 0f, float total = 0f)
        {
            // The pointer makes 3 full turns before it settles on the target slot.
            var defaultTurnCount = 3;
            var index = 0;
            // A zero amount lets the model pick the slot. Otherwise an amount of 0.5 or more lands
            // on slot 1 and smaller amounts such as 0.3 land on slot 5.
            if (moeny == 0f)
            {
                index = Model.GetTurntableIndex();
            }
            else
            {
                _money = moeny;
                _total = total;
                if (moeny >= .5f)
                {
                    index = 1;
                }
                else
                {
                    index = 5;
                }
            }
            var max = ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>();
            Pointer.StartTurn(defaultTurnCount, index, max);
            // Disables the start button until the landing callback re-enables it.
            RefreshTruntableState(false);
        }

        private void ShowVideoFail()
        {

        }

        /// <summary>
        /// 刷新图标状态
        /// </summary>
        private void RefreshTruntableState(bool isCanClick)
        {
            // Shows the free icon while free spins remain and the video icon otherwise.
            var isFree = Model.RemainTimesTurntable > 0;
            GameObjectHelper.SetActiveSilent(Free, isFree);
            GameObjectHelper.SetActiveSilent(Video, !isFree);
            StartTurnIcon.raycastTarget = isCanClick;

            // Integer division counts boxes earned. With NUM 5, 12 spins and 1 box claimed,
            // 12/5=2>1 lights the box. With 2 boxes claimed it stays unlit, the tip shows 5-2=3
            // spins left and the fill is 2/5=0.4.
            var isLight = Model.TurntableTimes / _config.Extra_Box_Luck_Draw_NUM > Model.TurntableRewardTimes;
            var index = Model.TurntableTimes % _config.Extra_Box_Luck_Draw_NUM;
            GameObjectHelper.SetActiveSilent(Tip.gameObject, !isLight);
            if (isLight)
            {
                Progress.fillAmount = 1;
            }
            else
            {
                Tip.text = ManagerMediator.TextDict.GetString(TextDictType.TurnTip, (_config.Extra_Box_Luck_Draw_NUM - index));
                Progress.fillAmount = (float)(Model.TurntableTimes % _config.Extra_Box_Luck_Draw_NUM) / _config.Extra_Box_Luck_Draw_NUM;
            }
            GameObjectHelper.SetActiveSilent(LingQu.gameObject, isLight);
            GameObjectHelper.SetActiveSilent(UnLingQu.gameObject, !isLight);

        }

        /// <summary>
        /// 领取事件
        /// </summary>
        public void LingQuEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);


            // Shows the reward screen for item 1 with the configured box gold, passed as a float.
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.BallGetSomethingSuccess,
                ShowParams = new object[] { 1, (float)_config.Extra_Box_Reward_Gold }
            });

            // Raising the claimed count lets the next refresh re-test whether another box is
            // earned.
            Model.TurntableRewardTimes++;
            RefreshTruntableState(true);
            SetGold();


        }
    }
}
