/*
 * Serializable daily count and last claim time for video red packets.
 */
using System;

namespace com.bribevex.Activity
{
    [Serializable]
    public struct VideoRedPacketData
    {
        public int dailyCount;  //每日次数
        public long lastClaimTime;  //上一次领取时间
    }
}
