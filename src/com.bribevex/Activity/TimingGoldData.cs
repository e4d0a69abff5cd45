/*
 * Holds the daily count and last claim time for timed gold, plus two claim-state fields.
 */
using System;

namespace com.bribevex.Activity
{
    [Serializable]
    public struct TimingGoldData
    {
        public int dailyCount;  //今日领取次数
        public long lastClaimTime;  //上一次领取时间
        //以下两个字段不能SaveData
        public bool canReceive;
        public long coolDownTime;
    }
}
