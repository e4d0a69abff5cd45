/*
 * Keeps the game's activity state in a singleton: locally saved LocalActivityData and
 * GameDetailData, a per-session ServerActivityData, and config-derived constants and resource
 * paths. LoadData restores both saved objects from PlayerPrefsSystem as JSON, rebuilds whichever
 * one failed, applies the day-change resets, writes everything back through SaveData and reads the
 * cash-out gear list. GameDetailData reaches back into this singleton and saves it whenever the
 * ads-watched count changes. GetCashOutIndex draws a weighted random row from the red-packet luck
 * table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System;
using System.Runtime.CompilerServices;
using com.bribevex.Common;
using com.bribevex.SDK.RedPacket;
using com.bribevex.Context.Game.Ball;

namespace com.bribevex.Activity
{
    public class ImportedActivityModel : Singleton<ImportedActivityModel>
    {
        public static readonly Color OutlineBlue = new Color(20/255f, 78/255f, 158/255f);
        public static readonly Color OutlineOrange = new Color(150/255f, 78/255f, 25/255f);

        const string PrefabsUIsResourcePath = "ActivityExport/Prefab";

        /// <summary>
        /// Each path property rebuilds its combined path on every access rather than caching it.
        /// </summary>
        public static string NewComerAwardElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "NewerAward/NewerAwardElementView");
        public static string NewComerAwardRecordElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "NewerAward/NewerAwardRecordElementView");
        public static string DayButtonElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "ServerGift/DayButtonElementView");
        public static string DailyTargetElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "ServerGift/TaskElementView");
        public static string MoenyRedRecordElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "MyRedpacket/MoneyJiLuElementView");
        public static string CashDrawElementViewResourcesPath => PathUtils.CombinePath(PrefabsUIsResourcePath, "MyRedpacket/CashDrawElementView");
        /// <summary>
        /// These read the game-constants config on every access, so they follow whatever config is
        /// loaded at that moment; the neighbouring literal values are fixed.
        /// </summary>
        public static int RED_PACKET_CASH_MONEY_MAX => ManagerMediator.ConfigManager.GameConstantsConfig.RED_PACKET_CASH_MONEY_MAX;
        public static int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM => ManagerMediator.ConfigManager.GameConstantsConfig.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
        public static int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME => ManagerMediator.ConfigManager.GameConstantsConfig.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
        public static int EVERYDAY_GET_GOLD_COINS_NUM => 20;
        public static int TIMING_GOLD_TIME => 300;
        public static int TIMING_GOLD_COINS_NUM => 100;
        public static int KAI_FU_HAO_LI_ACTIVITY_TIME => 7;
        public static int CHOU_JIANG_KAI_JIANG_TIME => 18;
        public static int CHOU_JIANG_ACTIVITY_TIME => 15;
        public static int KAI_FU_HAO_LI_OPEN_LEVEL => 0;
        /// <summary>
        /// Takes the Level of the last row in the red-packet level table as the highest level.
        /// </summary>
        public static int MAX_LEVEL_REDPACKET => ManagerMediator.DataManager.GetTableLastData<TableTemplateRedPacketLevel>().Level;

        /// <summary>
        /// 当前使用红包的类型
        /// </summary>
        public OpenRedPacketType OpenRedPacketType = OpenRedPacketType.Other;
        /// <summary>
        /// 服务器里红包领取类型
        /// </summary>
        public Dictionary<ActivityInfo.RedPacketReceiveType, string> RedReceiveTypeDic = new Dictionary<ActivityInfo.RedPacketReceiveType, string>();
        /// <summary>
        /// 提现金额
        /// </summary>
        public List<int> Moneys = new List<int>();
        public LocalActivityData localActivityData;
        /// <summary>
        /// Not read from or written to PlayerPrefs here. LoadData only creates it when it is null,
        /// so it lasts for the session.
        /// </summary>
        public ServerActivityData serverActivityData;
        public GameDetailData gameDetailData;
        /// <summary>
        /// cash out 按钮控制
        /// </summary>
        public bool IsCashOutCanClick = false;
        private const string LocalActivityFileSaveKey = "ActivityLocalSaveFile";
        private const string GameDetailFileSaveKey = "GameDetailSaveFile";

        /// <summary>
        /// Anything under one hour, including zero or negative input, returns a fixed one-hour
        /// text. Otherwise it returns whole days and the remaining hours, padded to two digits. For
        /// example, 7200 gives 0天02小时, and 90000 gives 1天01小时 (90000 / 86400 = 1, 90000 / 3600 =
        /// 25, 25 % 24 = 1).
        /// </summary>
        public static string GetTimeDayHourFormat(long seconds)
        {
            if (seconds < 3600)
            {
                return "0天1小时";
            }
            else if(seconds < 86400)
            {
                return $"0天{seconds / 3600L:D2}小时";
            }
            else
            {
                return $"{seconds / 86400L}天{seconds / 3600L % 24:D2}小时";
            }
        }
        
        public void LoadData()
        {
            if (gameDetailData == null)
            {
                gameDetailData = new GameDetailData();
            }
            // Whichever of the two parses yields null is rebuilt below, game details first and
            // local data second.
            localActivityData = JsonUtility.FromJson<LocalActivityData>(PlayerPrefsSystem.Instance.GetString(LocalActivityFileSaveKey, ""));
            gameDetailData = JsonUtility.FromJson<GameDetailData>(PlayerPrefsSystem.Instance.GetString(GameDetailFileSaveKey, ""));
            if (localActivityData == null || gameDetailData == null)
            {
                if (gameDetailData == null)
                {
                    InitGameDetailData();
                }

                if (localActivityData == null)
                {
                    InitLocalData();
                }
            }
            // 跨天刷新: 无论存档是否读到都要做
            {
                // Counters reset when their stored time is not today, so the first load on a new
                // day clears them.
                if (!ManagerMediator.SystemTimeManager.IsToday(localActivityData.videoRedPacketData.lastClaimTime))
                {
                    localActivityData.videoRedPacketData.dailyCount = 0;
                }
                // Day numbering starts at 1 on the creation day, so an account created two days
                // ago gives 2 + 1 = 3; the value is recomputed on every load.
                localActivityData.serverGiftState.playerEnteredDay = ManagerMediator.SystemTimeManager.GetDaysBetween1And2(localActivityData.serverGiftState.createTime) + 1;
                if (!ManagerMediator.SystemTimeManager.IsToday(localActivityData.redPacketSignData.signLuckTime))
                {
                    localActivityData.redPacketSignData.signLuckCount = 0;
                }
            }
            if (serverActivityData == null)
            {
                serverActivityData = new ServerActivityData();
                serverActivityData.gcNewerAward = new GCNewerAward();
                serverActivityData.AwardRecordWraps = new List<AwardRecordWrap>();
            }
            // Saves at once so that rebuilt objects and the day resets persist even if nothing
            // else changes this session.
            SaveData();
            // Splits the comma-separated gear setting, so "1,5,10" gives 1, 5 and 10. Entries are
            // appended without clearing Moneys, so the list holds one copy of the gears per
            // LoadData call.
            string[] strMoney = ManagerMediator.ConfigManager.GameConstantsConfig.CASH_OUT_MONEY_GEAR_NUM.Split(',');
            for (int i = 0; i < strMoney.Length; i++)
            {
                Moneys.Add(strMoney[i].ToInt());
            }
        }

        /// <summary>
        /// Serializes both objects with JsonUtility under their two keys; the TotalAdsWatched
        /// setter calls this on every change.
        /// </summary>
        public void SaveData()
        {
            string str = JsonUtility.ToJson(localActivityData);
            PlayerPrefsSystem.Instance.SetString(LocalActivityFileSaveKey, str, true);
            str = JsonUtility.ToJson(gameDetailData);
            PlayerPrefsSystem.Instance.SetString(GameDetailFileSaveKey, str, true);
        }

        /// <summary>
        /// Creates every nested object, because the day-change code in LoadData dereferences them
        /// without null checks.
        /// </summary>
        public void InitLocalData()
        {
            this.localActivityData = new LocalActivityData();
            localActivityData.dailyGoldData = new DailyGoldData();
            localActivityData.videoRedPacketData = new VideoRedPacketData();
            localActivityData.levelRedPacketData = new LevelRedPacketData();
            localActivityData.timingGoldData = new TimingGoldData();
            localActivityData.serverGiftState = new ServerGiftState();
            localActivityData.redPacketSignData = new RedPacketSignData();
        }

        public void InitGameDetailData()
        {
            gameDetailData = new GameDetailData();
            // Goes through the property setter, which copies the count into serverGiftState when
            // local data exists and then saves. In LoadData this runs before InitLocalData, so
            // when local data also failed to load, only the save happens.
            gameDetailData.TotalAdsWatched = 0;
            gameDetailData.CreateTime = ManagerMediator.SystemTimeManager.ServerTime;
        }

        public int GetCashOutIndex()
        {
            int index = -1;
            // Redraws until a row is picked and that row, looked up again by TemplateId index + 1,
            // has a positive weight.
            while (index == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateMyRedPacketLuck>(index + 1).Weight <= 0)
            {
                // Roulette pick: positive weights are summed in table order, and the first row
                // whose running sum exceeds the draw wins. For example, weights 10, 0, 30 with a
                // draw of 25 skip the zero row, reach 40 at the third row and give TemplateId 3,
                // index 2.
                int random = UnityEngine.Random.Range(0, TableTemplateMyRedPacketLuck.WeightTotle);
                int wight = 0;
                bool isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateMyRedPacketLuck>((tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                        return;
                    wight += tableRow.Weight;
                    // isDone stops later rows from overwriting the pick, since returning from the
                    // callback only skips the current row.
                    if (!isDone && wight > random)
                    {
                        index = tableRow.TemplateId - 1;
                        isDone = true;
                        return;
                    }
                });
            }
            // Returns a zero-based index, one less than the chosen TemplateId.
            return index;
        }
    }

    public class GameDetailData
    {
        [NonSerialized]
        private float redpacketMoney = 0;
        /// <summary>
        /// The getter ignores the backing field and reads the live player money scaled by 100, so
        /// 1.5 gives 150.
        /// </summary>
        public float RedpacketMoney
        {
            get { return RedPacketManager.Instance.playerMoney * 100f; }
            set { redpacketMoney = value; }
        }
        [NonSerialized]
        private int gameLevel = 0;
        /// <summary>
        /// Read live from BallModel's level rather than from the backing field.
        /// </summary>
        public int GameLevel
        {
            get { return Singleton<BallModel>.Instance.Level; }
            set { gameLevel = value; }
        }
        /// <summary>
        /// Only this field and createTime are persisted by JsonUtility; the other two backing
        /// fields are marked NonSerialized.
        /// </summary>
        [SerializeField] private int totalAdsWatched = 0;
        public int TotalAdsWatched
        {
            get { return totalAdsWatched; }
            set
            {
                totalAdsWatched = value;
                if (Singleton<ImportedActivityModel>.Instance.localActivityData != null)
                {
                    Singleton<ImportedActivityModel>.Instance.localActivityData.serverGiftState.adsWatched = totalAdsWatched;
                }
                Singleton<ImportedActivityModel>.Instance.SaveData();
            }
        }

        [SerializeField] private long createTime;

        public long CreateTime
        {
            get => createTime;
            set => createTime = value;
        }
    }

    /// <summary>
    /// Saved as one JSON string by SaveData; each nested object is created by InitLocalData.
    /// </summary>
    [Serializable]
    public class LocalActivityData
    {
        public DailyGoldData dailyGoldData;
        public VideoRedPacketData videoRedPacketData;
        public LevelRedPacketData levelRedPacketData;
        public TimingGoldData timingGoldData;
        public ServerGiftState serverGiftState;
        public RedPacketSignData redPacketSignData;
    }
}
