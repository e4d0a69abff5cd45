/*
 * Serializable sign-in state: total sign days, last sign time, and two luck values.
 */
using System;

namespace com.bribevex.Activity
{
    [Serializable]
    public struct RedPacketSignData
    {
        public int signCount;   //累计签到天数
        public long lastSignTime;   //上一次签到时间
        public long signLuckCount;
        public long signLuckTime;
    }
}
