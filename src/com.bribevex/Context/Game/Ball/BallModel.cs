/*
 * Holds the ball game's player state as a singleton model: level, progress, score, owned and
 * selected balls and tables, item counts, turntable counters and red-packet timing. Init calls
 * LoadData, which copies the saved role record into these fields. Each Save method writes a field
 * back to UnitySDKManager.Instance.GameRecord.Role and calls Save, and most also dispatch a
 * BallSignalManager signal so the panels refresh. Red-packet checks run on a named
 * CountDownTimeManager countdown driven by LastOperationTime and LastRedRemainTime. Stopping and
 * restarting that countdown keeps the seconds that were left.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using System.Text;
using System;
using com.bribevex.Common;
using com.bribevex.Common.DataMsg;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game3D.view;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game3D.module;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.Game3D.constants;
using com.bribevex.Activity;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// Fields below mirror the persisted role record and are the in-memory copy the UI reads, so
    /// changing one without a Save method or SaveData leaves the record stale until the next full
    /// save.
    /// </summary>
    public class BallModel : Singleton<BallModel>, IModelSingleton
    {
        // save data
        public int Level = 0;
        public int Progress = 0;
        public int CurrentNum = 0;
        public int HighScore = 0;
        public int CurrentScore = 0;
        public int Gold = 0;
        public List<BallData> BallDatas;
        public List<int> HaveBall;
        public List<int> HaveTableIcon;
        public int SelectBall = 0;
        public int SelectTableIcon = 0;
        public List<int> HaveTable;
        public int SelectTable = 0;
        public int ColorBall = 0;
        public int Boom = 0;
        public long LastGetRedPacketTime;
        public long LastGetRedPacketBallTime;
        public bool FirstRedPacketIsGet;
        /// <summary>
        /// Server time at which the current red-packet countdown was started; CheckRedPackageByTime
        /// adds LastRedRemainTime seconds, times 1000, to it to get the deadline.
        /// </summary>
        public long LastOperationTime;
        /// <summary>
        /// Seconds left on the red-packet countdown, refreshed on every tick so a stop followed by
        /// RestartCheckRedPackageTime resumes from the remaining value; 0 means start over from the
        /// configured red time.
        /// </summary>
        public long LastRedRemainTime;
		/// <summary>
		/// Board capacity checked in SaveBallData: once BallDatas holds this many entries the round
		/// ends.
		/// </summary>
		public int BallNumsLimit = 30;
		//转盘
		public long LastTimeTurntable;
		public int RemainTimesTurntable;
		public int TurntableTimes;
		public int TurntableRewardTimes;

		public bool IsPopupBigRedPacket;

        public const int EveryLevelMaxRedPacketCount = 2;

        public List<string> UnlockBallCostGold;
        public List<int> UnlockTable;
        public bool IsSuccess;

        /// <summary>
        /// In-memory counter of red-packet closes, not persisted; AddCloseOpenTime wraps it back to
        /// 0 on the third close.
        /// </summary>
        public int CloseRedPacketTimes;
		/// <summary>
		/// Set when the ball limit is reached so later SaveBallData calls return at once and the
		/// end panel opens only once.
		/// </summary>
		public bool IsEnd;

        public long LastClickRedOpenTime;
		public bool IsNeedShowNative;
        /// <summary>
        /// Starts true, and while true IsNotShowRed, IsNotShowAD and ShowNative all treat red
        /// packets and native ads as disabled.
        /// </summary>
        public bool IsAllNotHave = true;
		public bool IsTurnGetRed;

        public int BallNums;

        /// <summary>
        /// -1 marks "not yet computed"; ShowRedPacket fills it once with the configured red time in
        /// milliseconds.
        /// </summary>
        private int _redTime = -1;

        public void Init()
        {
            // Fields must be loaded before "initgame" is dispatched, because listeners may read
            // them.
            LoadData();
            NResponder.Instance.dispatchEvent("initgame", null);

            // At each daily reset the turntable allowance is re-evaluated and stamped, then
            // everything is persisted.
            ManagerMediator.DailyRefreshTimeManager.AddZeroObserver(() =>
            {
                InitTurntableTimes();
                SaveData();
            }, int.MaxValue);

            //初始化活动数据
            ImportedActivityModel.Instance.LoadData();

			// The four clips are played while the Short channel is muted, and that channel is
			// unmuted afterwards, so these calls make no audible sound.
			ManagerMediator.AudioManager.SetMute(SDK.Audio.AudioManager.AudioSetType.Short, true);
			ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
			ManagerMediator.AudioManager.PlayAudio (AudioId.Close);
			ManagerMediator.AudioManager.PlayAudio (AudioId.Word);
			ManagerMediator.AudioManager.PlayAudio (AudioId.WordSign);
			ManagerMediator.AudioManager.SetMute(SDK.Audio.AudioManager.AudioSetType.Short, false);

            NResponder.Instance.dispatchEvent("startend", null);
        }

        public void Clear()
        {
            
        }

        public void OnLoadData()
        {
            // Split on commas keeps every entry as a string; callers index this list directly.
            UnlockBallCostGold = ManagerMediator.ConfigManager.IdiomConstantsConfig.UnlockBallCostGold.Split(new char[] { ',' }).ToList();

            List<string> currentUnlcokTable = ManagerMediator.ConfigManager.IdiomConstantsConfig.UnlockTable.Split(new char[] { ',' }).ToList();
            UnlockTable = new List<int>();
            // Builds a list one longer than the config, with a leading 0. For example "100,200"
            // gives [0, 100, 200], so entry i matches config entry i-1 for i >= 1.
            for(int i = 0; i <= currentUnlcokTable.Count; i++)
            {
                if(i == 0)
                {
                    UnlockTable.Add(0);
                }
                else
                {
                    UnlockTable.Add(currentUnlcokTable[i-1].ToInt());
                }
            }
        }

        public void OnHumanLoginBefore()
        {

        }

        public void OnHumanLogin()
        {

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

        public void LoadData()
        {
            // RoleId is set before Role is read, so the record read below is the one for role 1.
            ManagerMediator.GameRecord.RoleId = 1;
            RoleSetting roleSetting = UnitySDKManager.Instance.GameRecord.Role;
            Gold = roleSetting.Gold;
            // Clamped so a fresh record with level 0 starts at level 1.
            Level = Math.Max(1, roleSetting.Level);
            Progress = roleSetting.Progress;
            CurrentScore = roleSetting.CurrentScore;
            // Clamped from below so CurrentNum is never under Game3DConfig.LevelFrom.
            CurrentNum = Math.Max(Game3DConfig.LevelFrom, roleSetting.CurrentNum);
            HighScore = roleSetting.HighScore;
            BallDatas = roleSetting.BallDatas;
            HaveTableIcon = roleSetting.HaveTableIcon;
            SelectBall = roleSetting.SelectBall;
            SelectTableIcon = roleSetting.SelectTableIcon;
            FirstRedPacketIsGet = roleSetting.FirstRedPacketIsGet;

			// On this build branch the owned ball and table lists are fixed full sets and the
			// saved ones are ignored.
			if(ConfigManager.AppInfoConfig.IsAndroidNextVersion())
			{
				HaveBall = new List<int> { 0, 1, 2, 3, 4, 5 };
				HaveTable = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
			}
			else
			{
				HaveBall = roleSetting.HaveBall;
				HaveTable = roleSetting.HaveTable;
			}

            SelectTable = roleSetting.SelectTable;
			LastTimeTurntable = roleSetting.LastTimeTurntable;
			RemainTimesTurntable = roleSetting.RemainTimesTurntable;
			TurntableTimes = roleSetting.TurntableTimes;
			TurntableRewardTimes = roleSetting.TurntableRewardTimes;

			Boom = roleSetting.Boom;
			ColorBall = roleSetting.ColorBall;

            // Runs after the turntable fields are loaded so it can compare the saved
            // LastTimeTurntable against today.
            InitTurntableTimes();
       
        }

		public void ShowNative(int posy)
		{
			// IsNeedShowNative is raised only past this gate, so the load callback below shows the
			// ad only if nothing has cleared the flag while the ad was loading.
			if (ConfigManager.AppInfoConfig.IsAndroidNextVersion() || IsAllNotHave)
			{
                return;
			}

			IsNeedShowNative = true;
			if (IdiomSDKManager.readyNative())
			{
				IdiomSDKManager.isShowNative = true;
				IdiomSDKManager.showNative(posy);
			}
			else
			{
				IdiomSDKManager.loadNative(() =>
				{
					if(IsNeedShowNative)
					{
						IdiomSDKManager.isShowNative = true;
						IdiomSDKManager.showNative(posy);
					}
				});
			}
		}

		public void InitTurntableTimes()
		{
			// A stamp from an earlier day resets the allowance to one spin; on the same day the
			// saved remaining count is reloaded from the record.
			if (!ManagerMediator.SystemTimeManager.IsToday(LastTimeTurntable))
			{
				RemainTimesTurntable = 1;
			}
			else
			{
				RemainTimesTurntable = UnitySDKManager.Instance.GameRecord.Role.RemainTimesTurntable;
			}

			// The stamp is always moved to now, so a second call on the same day keeps the saved
			// count.
			LastTimeTurntable = ManagerMediator.SystemTimeManager.ServerTime;
		}
        /// <summary>
        /// 保存当前球球数
        /// </summary>
        public void SaveCurrentNum(int num)
        {
            CurrentNum = num;
            UnitySDKManager.Instance.GameRecord.Role.CurrentNum = CurrentNum;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveScore(int score)
        {
            // Score accumulates across calls; HighScore is written to the record only when the
            // running total passes it.
            CurrentScore += score;
            if(CurrentScore > HighScore)
            {
                HighScore = CurrentScore;
                UnitySDKManager.Instance.GameRecord.Role.HighScore = HighScore;
            }

            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelScoreSignal.Dispatch();

            UnitySDKManager.Instance.GameRecord.Role.CurrentScore = CurrentScore;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SavePrgress(int progress)
        {
            Progress = progress;

            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();

            // Only one level is gained per call. With an exp base of 100 and progress 130,
            // Progress becomes 30 and Level goes up by one; progress 250 still gains one level and
            // leaves 150.
            if (progress >= GetLevelBallExp())
            {
                // The timed red-packet countdown is stopped before the level-up flow starts; the
                // close action in ShowRedPacket stops it again.
                StopCheckRedPackage();
                ShowRedPacket();
                Progress = progress - GetLevelBallExp();
                Level++;

                NResponder.Instance.dispatchEvent("levelRedPackRefresh", null);

				ChannelSDK.AllSDKManager.LevelChangeReport ("level", Level.ToString ());
            }
            UnitySDKManager.Instance.GameRecord.Role.Progress = Progress;
            UnitySDKManager.Instance.GameRecord.Role.Level = Level;

            //活动等级存储
            ImportedActivityModel.Instance.localActivityData.serverGiftState.gameLevel = Level;
            ImportedActivityModel.Instance.SaveData();

            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void ShowRedPacket()
        {
			// Raycasts stay blocked until the action runs, either at once or when the red-envelope
			// window closes, and the action clears the block.
			Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            
            Action action = new Action(() =>
            {
                StopCheckRedPackage();
                ManagerMediator.AudioManager.PlayAudio(AudioId.Win);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.BallLevelUp,
                });

				Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
            });

            if(_redTime < 0)
            {
                _redTime = ConfigManager.AppInfoConfig.GetAppRedTime() * 1000;
            }

            bool isPopupRedPacket = true;

            // When red packets are enabled and cash is available, the level-up panel waits for the
            // red-envelope close callback; otherwise it opens immediately.
            if (!IsNotShowRed() && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash && isPopupRedPacket)
            {
                Singleton<ImportedActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;
                RedPacketManager.Instance.GetADHandler(true);
                RedPacketManager.Instance.CloseRedEnvelopeAction = action;
            }
            else
            {
                action();
            }
            
        }

        public void ShowRedPacketOnBall()
        {
            // Each of these open panels already shows its own red packet, so nothing is scheduled
            // while one is active.
            if(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallLevelUp) ) // 等级提时弹出红包
            {
                return;
            }

            if(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallEnd)) // 结束时弹出红包
            {
                return;
            }

            if(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallTable))// 切换桌子时弹出红包
            {
                return;
            }

            if(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallGeXingHua))// IOS GEXINGHUA时弹出红包
            {
                return;
            }

            // The popup is delayed 3 seconds after a success and runs with no delay otherwise.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                bool isPopupRedPacket = true;

                if (!IsNotShowRed() && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash && isPopupRedPacket)
                {
                    Singleton<ImportedActivityModel>.Instance.OpenRedPacketType = OpenRedPacketType.Other;

                    RedPacketManager.Instance.GetADHandler(true);
                }
            }, IsSuccess ? 3f : 0);
        }

        /// <summary>
        /// 保存当前球的数据
        /// </summary>
        public void SaveBallData()
        {
            if (IsEnd)
            {
                return;
            }

            // Reaching the limit, not just exceeding it, ends the round. The ball data is still
            // persisted below so the final board is saved.
            if (BallDatas.Count >= BallNumsLimit)
            {
                IsEnd = true;
                ManagerMediator.AudioManager.PlayAudio(AudioId.Lose);
                StopCheckRedPackage();
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.BallEnd,
                });
            }

            UnitySDKManager.Instance.GameRecord.Role.BallDatas = BallDatas;
            UnitySDKManager.Instance.GameRecord.Save();
            // The ball-count signal is skipped only when the list has grown past the limit; at
            // exactly the limit it still fires.
            if(BallNumsLimit - BallDatas.Count < 0)
            {
                return;
            }
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelBallNumSignal.Dispatch();
        }

        public void SaveHaveBall(int index)
        {
            // Indexes are appended without a duplicate check, so the caller must not add an index
            // that is already owned.
            HaveBall.Add(index);
            UnitySDKManager.Instance.GameRecord.Role.HaveBall = HaveBall;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveHaveTableIcon(int index)
        {
            HaveTableIcon.Add(index);
            UnitySDKManager.Instance.GameRecord.Role.HaveTableIcon = HaveTableIcon;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveSelectBall(int index)
        {
            SelectBall = index;

            // The new selection is reported to the channel SDK before it is persisted.
            AllSDKManager.UseSkinReport(SelectBall.ToString());

            UnitySDKManager.Instance.GameRecord.Role.SelectBall = SelectBall;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveSelectTableIcon(int index)
        {
            SelectTableIcon = index;
            UnitySDKManager.Instance.GameRecord.Role.SelectTableIcon = SelectTableIcon;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveSelectTable(int index)
        {
            SelectTable = index;

            AllSDKManager.UseTableReport(SelectTable.ToString());

            UnitySDKManager.Instance.GameRecord.Role.SelectTable = SelectTable;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        public void SaveHaveTable(int index)
        {
            HaveTable.Add(index);
            UnitySDKManager.Instance.GameRecord.Role.HaveTable = HaveTable;
            UnitySDKManager.Instance.GameRecord.Save();
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void ResetData()
        {
            Progress = 0;
            BallDatas.Clear();
            CurrentScore = 0;
            CurrentNum = Game3DConfig.LevelFrom;
            // SavePrgress(0) also writes Level to the activity data; it levels up only if the
            // configured exp base is zero or less.
            SavePrgress(0);
            // SaveData then writes every field, including the cleared BallDatas and the reset
            // CurrentNum and CurrentScore.
            SaveData();

            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelBallNumSignal.Dispatch();
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelScoreSignal.Dispatch();
        }

        public void SaveData()
        {
            UnitySDKManager.Instance.GameRecord.Role.Gold = Gold;
            UnitySDKManager.Instance.GameRecord.Role.Level = Level;
            UnitySDKManager.Instance.GameRecord.Role.Progress = Progress;
            UnitySDKManager.Instance.GameRecord.Role.CurrentNum = CurrentNum;
            UnitySDKManager.Instance.GameRecord.Role.CurrentScore = CurrentScore;
            UnitySDKManager.Instance.GameRecord.Role.HighScore = HighScore;
            UnitySDKManager.Instance.GameRecord.Role.BallDatas = BallDatas;
            UnitySDKManager.Instance.GameRecord.Role.HaveBall = HaveBall;
            UnitySDKManager.Instance.GameRecord.Role.HaveTableIcon = HaveTableIcon;
            UnitySDKManager.Instance.GameRecord.Role.SelectBall = SelectBall;
            UnitySDKManager.Instance.GameRecord.Role.SelectTableIcon = SelectTableIcon;
            UnitySDKManager.Instance.GameRecord.Role.HaveTable = HaveTable;
            UnitySDKManager.Instance.GameRecord.Role.SelectTable = SelectTable;
            UnitySDKManager.Instance.GameRecord.Role.ColorBall = ColorBall;
            UnitySDKManager.Instance.GameRecord.Role.Boom = Boom;
            UnitySDKManager.Instance.GameRecord.Role.FirstRedPacketIsGet = FirstRedPacketIsGet;

			// The turntable stamp is written as the current server time rather than the
			// LastTimeTurntable field.
			UnitySDKManager.Instance.GameRecord.Role.LastTimeTurntable = ManagerMediator.SystemTimeManager.ServerTime;
			UnitySDKManager.Instance.GameRecord.Role.RemainTimesTurntable = RemainTimesTurntable;
			UnitySDKManager.Instance.GameRecord.Role.TurntableTimes = TurntableTimes;
			UnitySDKManager.Instance.GameRecord.Role.TurntableRewardTimes = TurntableRewardTimes;

            UnitySDKManager.Instance.GameRecord.Save();
        }

        public int GetLevelBallExp()
        {
            // Every level needs the same amount of exp; the value comes from config and does not
            // depend on Level.
            return ManagerMediator.ConfigManager.IdiomConstantsConfig.BallLevelEXPBase;
        }

        /// <summary>
        /// Id 1 adds gold, id 3 adds color balls and id 4 adds booms. Any other id changes nothing
        /// but still saves and refreshes the coin display.
        /// </summary>
        public void AddItem(int id, float count, int templateId = -1)
        {
            switch (id)
            {
                case 1:
                    // The cast truncates toward zero, so a count of 2.7 adds 2.
                    Gold += (int)count;
                    break;
                case 3:
                    ColorBall += (int)count;
                    break;
                case 4:
                    Boom += (int)count;
                    break;
                default:
                    break;
            }
            SaveData();
            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallSetPanelCoinSignal.Dispatch();
        }

        public bool IsNotShowRed()
        {
            // This gate checks IsNextVersion, unlike ShowNative, which checks
            // IsAndroidNextVersion.
            return ConfigManager.AppInfoConfig.IsNextVersion() || IsAllNotHave;
        }

		public bool IsNotShowAD()
		{
			return com.bribevex.nativecode.NativeCodeGlobalInterface.IsDebug() || IsAllNotHave;
		}

        /// <summary>
        /// Configures the red-packet manager in order (trigger interval, cash cap, logging,
        /// listener and red time, tip text) before Show; it does nothing when red packets are
        /// disabled or no manager exists.
        /// </summary>
        public void RedPckageInit()
        {
            if (IsNotShowRed())
            {
                return;
            }

            if (RedPacketManager.Instance == null)
            {
                return;
            }

            RedPacketManager.Instance.SetWaitOpenTriggerInterval(10f);
            int maxRmb = IdiomSDKManager.GetRedValue();
            RedPacketManager.Instance.SetMaxCashLimit(maxRmb);
            RedPacketManager.Instance.IsOpenLog(true);
            RedPacketManager.Instance.Init(new RedPacketListenerCustom(), ConfigManager.AppInfoConfig.GetAppRedTime(), 10f);
            RedPacketManager.Instance.SetGetRedPacketTips(ManagerMediator.TextDict.GetString(TextDictType.GetRedPacketCondition));
            RedPacketManager.Instance.Show();
        }

        /// <summary>
        /// 红包结束后，开始检测红包
        /// </summary>
        public void CheckRedPackage()
        {
            if (RedPacketManager.Instance == null)
            {
                return;
            }

            RedPacketManager.Instance.CheckRedPacket();
        }

        public void RestartCheckRedPackageTime()
        {
            LogManager.LogWarning("RestartCheckRedPackageTime");
            LastOperationTime = ManagerMediator.SystemTimeManager.ServerTime;
            // Keeps the remaining seconds from a stopped countdown, or falls back to the full
            // configured red time when nothing is left. For example, with 60 configured and 25
            // left at the stop, the next check comes 25 seconds after this call.
            LastRedRemainTime = LastRedRemainTime == 0 ? ConfigManager.AppInfoConfig.GetAppRedTime() : LastRedRemainTime;
            CheckRedPackageByTime();
        }

        public void StopCheckRedPackage()
        {
            LogManager.LogWarning("StopCheckRedPackage", LastRedRemainTime);
            // The countdown is keyed by name, so removing it cancels whichever red-packet
            // countdown is pending.
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("CheckRedPackageByTime");
        }

        public void OpenRedPackageRestartTime()
        {
            LogManager.LogWarning("OpenRedPackageStopTime");
            // After a packet is opened, the next check is forced to 20 seconds from now.
            LastRedRemainTime = 20;
            RestartCheckRedPackageTime();
        }

        public void CheckRedPackageByTime()
        {
            if (IsNotShowRed())
            {
                return;
            }

            // Removes any pending countdown first so only one countdown runs under this key.
            StopCheckRedPackage();
            // The deadline is in milliseconds: the start time plus the remaining seconds times
            // 1000.
            long lastCheckTime = LastOperationTime + LastRedRemainTime * 1000L;
            int remainTimeRedCheck = ManagerMediator.SystemTimeManager.GetCurrentTimeToTargerTime(lastCheckTime);
            // If the deadline has already passed, a check runs now, a fresh countdown of the full
            // configured time starts from now, and the recursive call schedules it.
            if(remainTimeRedCheck <= 0)
            {
                IsPopupBigRedPacket = true;
                CheckRedPacket();
                LastOperationTime = ManagerMediator.SystemTimeManager.ServerTime;
                LastRedRemainTime = ConfigManager.AppInfoConfig.GetAppRedTime();
                CheckRedPackageByTime();
                return;
            }
            
            LogManager.LogWarning("CheckRedPackageByTime remainTime," ,remainTimeRedCheck, " LastRedRemainTime," , LastRedRemainTime);
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("CheckRedPackageByTime", remainTimeRedCheck,
            (int pTime) =>
            {
                // Each tick stores the seconds left, which is what lets a later restart resume
                // instead of starting over.
                LastRedRemainTime = pTime;
                LogManager.LogWarning("CheckRedPackageByTime", pTime);
                if(pTime <= 0)
                {
                    CheckRedPackageByTime();
                }
            });
        }

        private void CheckRedPacket()
        {
            if (IsNotShowRed())
            {
                return;
            }

            // With cash available and the packet not yet opened by a click, the alert plays, the
            // packet is requested without the user-triggered flag, and the red buff is broadcast.
            // With no cash, the manager is asked to check again.
            if (RedPacketManager.Instance.isHaveRedCash)
            {
                if (!RedPacketManager.Instance.IsClickOpen)
                {
                    PlayHongBaoLaiLe();
                    RedPacketManager.Instance.GetADHandler(false);
                    LogManager.LogError("checkbytime add buff");
                    var buffUsePacket = new ArrayList();
                    buffUsePacket.Add(BallBuffType.red);
                    NResponder.Instance.dispatchEvent("addbuff", buffUsePacket);
                }
            }
            else
            {
                RedPacketManager.Instance.CheckRedPacket();
            }
        }

        public void NoRedPackCheck()
        {
            LogManager.LogWarning("server return no have redpacket, request again");
            // Replaces any pending retry so repeated "no packet" replies never stack retries; one
            // check runs when the 10-second countdown ends.
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("NoRedCheckRedPackageByTime");
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("NoRedCheckRedPackageByTime", 10f,
            (int pTime) =>
            {
                if (pTime <= 0)
                {
                    CheckRedPacket();
                }
            });
        }

        public void NoHaveRedPackRequest()
        {
           
        }

        public void AddCloseOpenTime()
        {
            CloseRedPacketTimes++;
            // An interstitial is attempted on every third close. If none is ready a load is
            // requested and this close passes without an ad; the counter still resets.
            if(CloseRedPacketTimes == 3)
            {
                CloseRedPacketTimes = 0;
                //看视频
                if(IdiomSDKManager.readyInterstitialAd())
                {
                    AllSDKManager.FullScreenReport("show", "closeRed");
                    IdiomSDKManager.showInterstitalAdNow();
                }
                else
                {
                    LogManager.Log("====dont have interstitialAd====");
                    IdiomSDKManager.loadInterstitialAd(null);
                }
            }
        }

		public int GetTurntableIndex()
		{
			int index = -1;
			// Retries until a row is picked whose weight is positive; the index == -1 test comes
			// first, so no table lookup happens before any row has been picked.
			while (index == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1).Weight <= 0)
			{
				// The upper bound of the integer Range is exclusive, so random lies in 0 to
				// WeightTotle-1.
				var random = UnityEngine.Random.Range(0, TableTemplateZhuanPan.WeightTotle);
				var wight = 0;
				var isDone = false;
				ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>((tableRow) =>
				{
					if (tableRow.Weight <= 0)
					{
						return;
					}

					// Running sum over positive-weight rows. With weights 10, 0, 30 and random 25,
					// the sums are 10 and then 40; 40 > 25 picks the row with TemplateId 3, so the
					// index is 2. If random is past the sum of positive weights, no row is picked
					// and the loop draws again.
					wight += tableRow.Weight;
					if (!isDone && wight > random)
					{
						// The returned index is zero-based; the lookup in the loop condition adds
						// 1 back to get the template id.
						index = tableRow.TemplateId - 1;
						isDone = true;
					}
				});
			}
			return index;
		}

		public void PlayHongBaoLaiLe()
		{
			// The alert sound plays only while the main ball panel is open and the turntable is
			// not.
			if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.Turntable) 
				|| !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallMain))
			{
				return;
			}

			ManagerMediator.AudioManager.PlayAudio(AudioId.HongBaoLaiLa);
		}
    }
}
