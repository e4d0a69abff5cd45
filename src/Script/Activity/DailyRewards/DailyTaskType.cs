namespace com.bribevex.Activity
{
    public enum DailyTaskType
    {
        GARAGE_LEVEL,
        VIDEO_VIEW,
        YU_LE_CHENG,
        INVITE_FRIEND,
    }
}
