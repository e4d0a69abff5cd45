/*
 * Serializable count of the level red-packet rewards the player has received.
 */
using System;

namespace com.bribevex.Activity
{
    [Serializable]
    public struct LevelRedPacketData
    {
        public int receievedLevelReward;
    }
}
