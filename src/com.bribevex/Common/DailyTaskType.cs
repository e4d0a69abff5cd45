/*
 * Kinds of daily task, numbered 0 to 3 in the order they are declared.
 */
namespace com.bribevex.Common
{
    public enum DailyTaskType
    {
        GARAGE_LEVEL,
        VIDEO_VIEW,
        YU_LE_CHENG,
        INVITE_FRIEND,
    }
}
