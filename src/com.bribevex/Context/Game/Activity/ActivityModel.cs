/*
 * Holds per-player activity state: chip totals, today's video and red packet counters, and the
 * number of ChouJiang chances left today. LoadData restores the counters from the SDK game record.
 * On a new day it resets them; otherwise it recomputes the chances through SetChouJiangNums.
 * SaveData writes the counters back to the record. Most other methods are empty lifecycle hooks.
 * Init and OnHumanLogin set up and use the red packet messaging only when BallModel does not
 * suppress red packets.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using System.Linq;
using UnityEngine;
using com.bribevex.Context.Game.Ball;
using System;
using com.bribevex.SDK;
using com.bribevex.SDK.Context;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Activity
{
    public class ActivityModel : Singleton<ActivityModel>,IModelSingleton
    {
        public int phoneSignDay;
        public long phoneSignMs;

        /// <summary>
        /// Chip totals that AddItem raises by the given count, with no upper bound.
        /// </summary>
        public int PhoneChip;
        public int RedChip;
        /// <summary>
        /// Draws already used today; SetChouJiangNums subtracts it from the earned chances. It is
        /// neither loaded nor saved in this class.
        /// </summary>
        public int phoneDrawCount = 0;

        /// <summary>
        /// Today's counts of watched videos and opened red packets, persisted by SaveData and reset
        /// to zero by LoadData on a new day.
        /// </summary>
        public int ShowVideoCount = 0;
        public int OpenRedPacketCount = 0;

        /// <summary>
        /// Timestamp from the role record that LoadData checks with IsToday to decide whether the
        /// counters still belong to today.
        /// </summary>
        public long LastGetChouJiangTime = 0;
        /// <summary>
        /// Chances left today, derived in LoadData or SetChouJiangNums and not written by SaveData.
        /// </summary>
        public int HaveChouJiangTimes = 0;
        public void Init()
        {
            // 显示红包时: 创建红包界面 (RedPacketManager) 和游戏服务器消息处理 (MessageManager), 初始化红包 (GameStartCommand 等待其成功)
            if (Singleton<BallModel>.Instance.IsNotShowRed())
            {
                return;
            }
            GameObjectHelper.Instantiate(Resources.Load<GameObject>(PathUtils.IdiomRedEnvelopeElementViewResourcePath),
                Singleton<UIModel>.Instance.UICanvasGo.transform).AddComponent<MessageManager>();
            Singleton<BallModel>.Instance.RedPckageInit();
        }

        public void LoadData()
        {
            RoleSetting role= UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            LastGetChouJiangTime = role.LastGetChouJiangTime;
            // New day: the counters restart at zero and only the free daily chances remain. In
            // this branch phoneDrawCount is not subtracted and no refresh signal is dispatched.
            if (!ManagerMediator.SystemTimeManager.IsToday(LastGetChouJiangTime))
            {
                ShowVideoCount = 0;
                OpenRedPacketCount = 0;
                HaveChouJiangTimes = ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_EVERYDAY_FREE_CHANCE_NUM;
            }
            else
            {
                ShowVideoCount = role.ShowVideoCount;
                OpenRedPacketCount = role.OpenRedPacketCount;
                // Same day: restore the saved counters and recompute the chances, which also
                // dispatches the refresh signal.
                SetChouJiangNums();
            }
        }
        public void SetChouJiangNums()
        {
            var config = ManagerMediator.ConfigManager.GameConstantsConfig;
            // Chances are capped videos, plus capped (red packets / packets per chance, using
            // integer division), plus free chances, minus draws used. Example: videos 3 with a cap
            // of 5 gives 3; 7 packets at 3 per chance with a cap of 4 gives 2; free 1; draws 2.
            // The result is 3 + 2 + 1 - 2 = 4. The packets-per-chance setting must be non-zero, or
            // the division throws.
            HaveChouJiangTimes = Math.Min(ShowVideoCount, config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX) 
                + Math.Min((OpenRedPacketCount / config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM ), config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX)
                + config.PHONE_EVERYDAY_FREE_CHANCE_NUM-phoneDrawCount;
            // Dispatches BallRefreshPhoneSignal so its listeners can show the new count.
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallRefreshPhoneSignal.Dispatch();

        }
        public bool IsHaveVideoCount()
        {
            // True while another video can still earn a chance. For example, with a cap of 5 it
            // turns false once ShowVideoCount reaches 5.
            return ShowVideoCount < ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX;
        }
        public void SaveData()
        {
            var role = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            // Only the timestamp and the two counters are stored; Save then persists the whole
            // game record.
            role.LastGetChouJiangTime = LastGetChouJiangTime;
            role.ShowVideoCount = ShowVideoCount;
            role.OpenRedPacketCount = OpenRedPacketCount;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
        }
        public void Clear()
        {
        }

        public void OnLoadData()
        {
            
        }

        public void OnHumanLoginBefore()
        {

        }

        public void OnHumanLogin()
        {
            // 登录后向游戏服务器拉取新人奖信息 (NewerAward 界面显示它)
            if (!Singleton<BallModel>.Instance.IsNotShowRed())
            {
                // Relies on Init having run first under the same IsNotShowRed check, since Init is
                // where the MessageManager component gets added.
                MessageManager.Instance.SendNewerAwardInitMsg(null);
            }
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {

        }

        public void Tick(float deltaTimeInSecond)
        {
 
            
        }

        public void AddItem(ItemType type, int count)
        {
            // Item types other than the two chip types are ignored.
            switch (type)
            {
                case ItemType.RED_PACK_CHIP:
                    RedChip += count;
                    break;
                case ItemType.PHONE_CHIP:
                    PhoneChip += count;
                    break;
            }
        }

        public void InitMessage()
        {
            // Sends the phone init request tagged with the current ball level.
            ChipHandleMessage.SendPhoneInitMsg(Singleton<BallModel>.Instance.Level);
        }
    }

}
