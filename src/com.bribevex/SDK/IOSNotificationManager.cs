/*
 * Logs a notification reset request; no notification work is done here.
 */
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// iOS本地推送: 回到前台时清除角标与已发出的推送(非iOS设备上没有推送)
    /// </summary>
    public static class IOSNotificationManager
    {
        public static void ResetNotification()
        {
            LogManager.Log("ResetNotification");
        }
    }
}
