/*
 * Gathers the game's channel SDK calls. InitSDK starts the TopOn ad manager, and each report
 * method passes a fixed event name and its arguments to one private Report that writes them to the
 * log. The store review request logs the package name, and Vibrate writes a log line only when the
 * player's shake setting is on.
 */
using com.bribevex.Common;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 渠道SDK总入口: 初始化、打点上报、应用商店评分、震动
    /// </summary>
    public static class AllSDKManager
    {
        public static void InitSDK()
        {
            IdiomSDKManager.init();
        }

        public static void LevelChangeReport(string key, string value)
        {
            Report("LevelChange", key, value);
        }

        public static void BallLevelReport(string level)
        {
            Report("BallLevel", level);
        }

        public static void UseSkinReport(string skin)
        {
            Report("UseSkin", skin);
        }

        public static void UseTableReport(string table)
        {
            Report("UseTable", table);
        }

        public static void FullScreenReport(string action, string scene)
        {
            Report("FullScreen", action, scene);
        }

        public static void RewardReport(string result, string scene)
        {
            Report("Reward", result, scene);
        }

        public static void CloseRedReport()
        {
            Report("CloseRed");
        }

        public static void RequestStoreReview()
        {
            LogManager.Log("AllSDKManager RequestStoreReview:", nativecode.NativeCodeGlobalInterface.GetPackageName());
        }

        public static void Vibrate()
        {
            if (ManagerMediator.GameRecord.System.IsShakeEffectOn)
            {
                LogManager.Log("AllSDKManager Vibrate");
            }
        }

        private static void Report(string eventName, params string[] values)
        {
            // Values are joined with commas, so RewardReport("ok", "shop") logs the event Reward
            // with "ok,shop", and CloseRedReport logs an empty value list.
            LogManager.Log("AllSDKManager Report:", eventName, " ", string.Join(",", values));
        }
    }
}
