namespace com.bribevex.Common
{
    // Constants of the red-packet / cash / phone-chip activities (Configs/GameConstantsConfig.json).
    [System.Serializable]
    public class GameConstantsConfig : JsonData
    {
        public int RED_PACKET_CASH_MONEY_MAX;
        public int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
        public int EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
        public int QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
        public int SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM;
        public int SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX;
        public int PHONE_EVERYDAY_FREE_CHANCE_NUM;
        public int PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX;
        public int PHONE_EVERYDAY_OPEN_RED_PACKET_NUM;
        public int PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX;
        // Comma-separated cash-out gears in yuan; index 0 is the quick-cash gear.
        public string CASH_OUT_MONEY_GEAR_NUM;
    }
}
