using System;

namespace com.bribevex.Activity
{
    // 每日金币的本地存档 (LocalActivityData.dailyGoldData); DailyGold 领取时不记录数据, 故没有字段
    [Serializable]
    public struct DailyGoldData
    {
    }
}
