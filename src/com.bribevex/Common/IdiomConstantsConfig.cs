namespace com.bribevex.Common
{
    // Constants of the ball game (Configs/IdiomConstantsConfig.json).
    [System.Serializable]
    public class IdiomConstantsConfig : JsonData
    {
        // Comma-separated gold price per ball skin.
        public string UnlockBallCostGold;
        // Comma-separated levels that unlock the tables after the first.
        public string UnlockTable;
        public int BallLevelEXPBase;
        // Every this many turntable spins the bonus gold can be claimed.
        public int Extra_Box_Luck_Draw_NUM;
        public int Extra_Box_Reward_Gold;
    }
}
