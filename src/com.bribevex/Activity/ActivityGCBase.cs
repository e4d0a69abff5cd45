/*
 * Defines the reply payloads for the activity features. ActivityGCBase supplies an error code that
 * every subclass inherits. Each GC* subclass is a flat set of public fields for one reply, led by
 * playerId and often carrying lists of the nested ActivityInfo types. None of the subclasses has
 * behaviour of its own: they are filled elsewhere and read by their users, and
 * ImportedActivityModel keeps a GCNewerAward inside its server data. Many replies repeat the same
 * field groups, such as the rent figures or the piggy-bank task list.
 */
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.SDK.Http;

namespace com.bribevex.Activity
{
    public class ActivityGCBase
    {
        /// <summary>
        /// Inherited by each subclass, so every reply carries an error code next to its payload.
        /// </summary>
        public int errorCode;
        private Message message;

        public void SetMessage(byte[] bytes)
        {

        }
    }

    /// <summary>
    /// Login reply that embeds a whole PiggyBank, which bundles money, level, time, raise-rent and
    /// task data. Later replies such as GCRent and GCReceiveTask send these parts one at a time.
    /// </summary>
    public class GCPlayerLogin : ActivityGCBase
    {
        public int playerId;
        public string redPackId;
        public string name;
        public int level;
        public string icon;
        public long gold;
        /// <summary>
        /// Held as a long like the other time values in these replies; GCPhoneInit carries its own
        /// serverTime as well.
        /// </summary>
        public long serverTime;
        public bool showRent;
        public long garageRent;
        public ActivityInfo.PiggyBank piggyBank;
        public int money;
        public string bonus;
    }

    public class GCGarageLevelUp : ActivityGCBase
    {
        public int playerId;
        public long gold;
        public int level;
        public int carId;
        /// <summary>
        /// A garage level-up reports its gold and coin rewards in separate fields, next to the new
        /// gold total.
        /// </summary>
        public int rewardGold;
        public int rewardCoin;
        public int triggerAmount;
    }

    public class GCGarageRent : ActivityGCBase
    {
        public int playerId;
        public int goldRent;
        public int triggerAmount;
        public int lastRentMs;
        /// <summary>
        /// The rent, video red packet, timed gold, video gold and online-time replies all return
        /// this updated piggy-bank task list. Each entry holds an id, a current count and a status
        /// string.
        /// </summary>
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }

    public class GCVedioRedPacket : ActivityGCBase
    {
        public int playerId;
        public int amount;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }

    public class GCGarageFixedRent : ActivityGCBase
    {
        public int playerId;
        public int gold;
        public int triggerAmount;
        public int rentCollectionGoldCount;
    }

    public class GCGarageRentTimeBuff : ActivityGCBase
    {
        public int playerId;
        public int rentBuffCount;
        public long rentBuffStartMs;
    }

    public class GCCarZhaoMu : ActivityGCBase
    {
        public int playerId;
        public int level;
        public int templateId;
        public int carId;
    }

    /// <summary>
    /// Has the same three fields as GCReceiveTriggerRedPack and GCReceiveOnceRedPack: the player,
    /// the level received for, and the amount.
    /// </summary>
    public class GCReceiveLevelUpRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount;
    }

    public class GCReceiveRandomGold : ActivityGCBase
    {
        public int playerId;
        public string type;
        public int amount;
        public int receiveRandomGoldCount;
    }

    public class GCReceiveTimeGold : ActivityGCBase
    {
        public int playerId;
        public int gold;
        public int receiveGoldCount;
        public long receiveGoldMs;
        public int videoGold;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }

    public class GCReceiveVideoGold : ActivityGCBase
    {
        public int playerId;
        public int videoRewardCount;
        public long videoGold;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }

    public class GCLuckyZhuanPan : ActivityGCBase
    {
        public int playerId;
        public int templateId;
        public int rewardValue;
        public int energy;
        public long energyRecoverMs;
    }

    public class GCDailyBonus : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// The two history totals are doubles while bonus and bonusProgress are floats, so
        /// arithmetic that mixes them is widened to double.
        /// </summary>
        public double yesterdayBonus;
        public double historyBonus;
        public float bonus;
        public int bonusPerson;
        public int newPerson;
        public int waitPerson;
        public float bonusProgress;
        /// <summary>
        /// An array rather than a List, unlike the other collections in these replies; each entry
        /// holds only an id and a creation day.
        /// </summary>
        public ActivityInfo.RankList[] newRankList;
    }

    public class GCReceiveTriggerRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount;
    }

    public class GCReceiveEnergy : ActivityGCBase
    {
        public int playerId;
        public int energy;
        public int totalEnergy;
        public long energyRecoverMs;
    }

    public class GCReceiveOnceRedPack : ActivityGCBase
    {
        public int playerId;
        public int receiveLevel;
        public int amount;
    }

    public class GCShowRedPackAmount : ActivityGCBase
    {
        public int playerId;
        public int amount;
        public string receiveType;
    }

    /// <summary>
    /// GCRent, GCGetRaiseRent, GCReceiveTask and GCVideoRent all begin with playerId, rentMoney,
    /// money and level. They differ only in the time, raise-rent or task data they attach.
    /// </summary>
    public class GCRent : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
        public ActivityInfo.TimeData timeData;
    }

    public class GCSetRaiseRent : ActivityGCBase
    {
        public int playerId;
        public ActivityInfo.TimeData timeData;
        public List<ActivityInfo.RaiseRentData> raiseRentData;
    }

    public class GCGetRaiseRent : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
        public List<ActivityInfo.RaiseRentData> raiseRentData;
    }

    public class GCReceiveTask : ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
        public List<ActivityInfo.TaskData> taskData;
    }

    public class GCVideoRent: ActivityGCBase
    {
        public int playerId;
        public int rentMoney;
        public int money;
        public int level;
    }

    public class GCOnlineTime : ActivityGCBase
    {
        public int playerId;
        public long todayOnlineLongestMs;
        public List<ActivityInfo.TaskData> piggyBankTaskData;
    }

    public class GCWelComeXingYe : ActivityGCBase
    {
        public int playerId;
        public long greetWealthMs;
        public int amount;
    }

    public class GCPhoneInit : ActivityGCBase
    {
        public int playerId;
        public int signDay;
        public long signMs;
        public int drawCount;
        public int redPackChip;
        public int phoneChip;
        public long serverTime;
    }

    public class GCPhoneSign : ActivityGCBase
    {
        public int playerId;
        public int rewardNum;
        public int signDay;
        public long signMs;
    }

    public class GCPhoneDraw : ActivityGCBase
    {
        public int playerId;
        public string rewardType;
        public int rewardNum;
        public int pos;
    }

    /// <summary>
    /// GCServerGiftInit and GCServerGift have identical fields: daily-target progress, claimed ids,
    /// a reward count and a creation time.
    /// </summary>
    public class GCServerGiftInit : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// Each entry arrives with its task type as a string, and its enum field is not serialized.
        /// ConvertEnum therefore has to run on every entry before dailyTaskType holds the type.
        /// </summary>
        public List<ActivityInfo.ServerDailyTaskData> progress;
        public List<int> receivedIds;
        public int rewardNum;
        public long createTime;
    }

    public class GCServerGift : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.ServerDailyTaskData> progress;
        public List<int> receivedIds;
        public int rewardNum;
        public long createTime;
    }
    /// <summary>
    /// The only reply here marked [Serializable], which lets Unity's serializer include it as a
    /// field of another serialized object. ImportedActivityModel.LoadData seeds
    /// ServerActivityData.gcNewerAward with an empty instance of it.
    /// </summary>
    [System.Serializable]
    public class GCNewerAward : ActivityGCBase
    {
        public int playerId;
        public int round;
        public int nextRound;
        public List<ActivityInfo.NewerAwardProgress> drawData;
    }

    /// <summary>
    /// Carries nothing beyond the player id and the inherited error code.
    /// </summary>
    public class GCNewerAwardProgress : ActivityGCBase
    {
        public int playerId;
    }

    public class GCNewerAwardRecord : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.NewerAwardRecord> records;
    }

    public class GCRandomEventInit : ActivityGCBase
    {
        public int playerId;
        public int renterEventCount;
        public int renterEventId;
        public int renterEventValue;
        public long gold;
    }

    public class GCRandomEventKouGold : ActivityGCBase
    {
        public int playerId;
        public long gold;
    }

    public class GCRandomEventResult : ActivityGCBase
    {
        public int playerId;
        public int renterEventId;
        public int renterEventValue;
        public long gold;
    }

    public class GCHundredCashInfo : ActivityGCBase
    {
        public int playerId;
        public int money;
        public int friendNum;
        public List<ActivityInfo.RedPacketRecordVO> records;
    }

    public class GCHundredCashShare : ActivityGCBase
    {
        public int playerId;
        public int money;
        public int totalMoney;
        /// <summary>
        /// Holds a single record, whereas GCHundredCashInfo and GCRedPacketRecord return whole
        /// lists of them.
        /// </summary>
        public ActivityInfo.RedPacketRecordVO record;
    }

    public class GCFriendInit : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.FriendRec> friendList;
        public List<ActivityInfo.RedPacketRecordVO> moneyRecords;
        public ActivityInfo.FriendVO friendVO;
        public List<int> cashOutTemplateId;
        public int money;
    }

    public class GCFriendInviteSuccess : ActivityGCBase
    {
        public int playerId;
        /// <summary>
        /// Despite the plural name, this holds one FriendEntity, not a list.
        /// </summary>
        public ActivityInfo.FriendEntity friendList;
    }

    public class GCCasinoCoinExchange : ActivityGCBase
    {
        public int playerId;
        public int casinoGoldExchangeCount;
        public int casinoVideoExchangeCount;
        public long casinoVideoExchangeMs;
        public int rewardCoin;
    }

    public class GCCasinoCoinBet : ActivityGCBase
    {
        public int playerId;
        public bool betResult;
        public int rewardCoin;
        public int casinoVideoReward;
        public int coin;
    }

    public class GCCasinoCoinBetVideo : ActivityGCBase
    {
        public int playerId;
        public int casinoVideoReward;
        public int casinoBetVideoRewardCount;
        public int coin;
    }

    public class GCRankInit : ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.RankData> rankList;
    }

    public class GCRedPacketSign: ActivityGCBase
    {
        public int playerId;
        public int redPacketSignCount;
        public long redPacketSignMs;
        public long redPacketAppointmentMs;
    }

    public class GCRedPacketLuck: ActivityGCBase
    {
        public int playerId;
        public int redPacketSignLuckCount;
        public int redPacketAppointmentLuckCount;
        public long gold;
        public int  rewardAmount;
        public string rewardType;
    }

    public class GCRedPacketRecord: ActivityGCBase
    {
        public int playerId;
        public List<ActivityInfo.RedPacketRecordVO> records;
    }
}
