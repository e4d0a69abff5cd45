/*
 * Row ids grouped by screen in numbered blocks (1, 10, 20, 40, 60, 70) with gaps between them;
 * each value must equal a TemplateId in the text table, because TextDict casts the row id straight
 * to this enum.
 */
namespace com.bribevex.Common
{
    // Row ids of the text_dict table (TableTemplateTextDict), read through ManagerMediator.TextDict.GetString.
    public enum TextDictType
    {
        // units and numbers
        Yuan = 1,
        /// <summary>
        /// Lookups go by value, not name, so renumbering a member makes it read a different row.
        /// </summary>
        Wan = 2,
        Yi = 3,
        Multiply = 4,
        CurMoney = 5,

        // ball game
        TableName = 10,
        UnlockLevelNUM = 11,
        DontPassAllLevel = 12,
        TurnTip = 13,
        GetRedPacketCondition = 14,

        // timed / level / video red packets
        CanReceiveTitle = 20,
        CanReceiveTimeTitle = 21,
        ReachMaxReceiveCount = 22,
        NoReachReceiveTime = 23,
        RedPacketNotReceiveLevelTitle = 24,
        NumLayerCanReceiveTitle = 25,
        TheGoldCoinUpperLimit = 26,
        CoolingTime = 27,
        VideoOpenTimeTitle = 28,
        FreeTodayNumTitle = 29,

        // cash (MoneyMain)
        MyRedPacketMeiTiXianOpportunity = 40,
        MyRedPacketQianDaoDemand = 41,
        MyRedPacketHuoDeOpportunity = 42,
        MyRedPacketDaLiangJinBi = 43,
        MyRedPacketThankEnjoy = 44,
        MyRedPacketOneYuanTiXian = 45,
        MyRedPacketTenYuanLuckDes = 46,
        MyRedPacketTenYuanSignInDes = 47,
        MyRedPacketButtonCash = 48,
        MyRedPacketButtonSinged = 49,
        MyRedPacketButtonSing = 50,
        MyRedPacketSIgnToday = 51,

        // phone chips
        PhoneExchangeTips = 60,
        PhoneFragmentNotEnoughDes = 61,
        PhoneRedPacketExchangeTips = 62,

        // newcomer award and server gift
        NotWinTitle = 70,
        ParticipateButton = 71,
        WatchVideoNumberButton = 72,
        ShareNumberButton = 73,
        Insufficient = 74,
        DayEach = 75,
        /// <summary>
        /// A value with no row makes GetString log an error and return the member name itself, such
        /// as "DayOpenTitle".
        /// </summary>
        DayOpenTitle = 76,
    }
}
