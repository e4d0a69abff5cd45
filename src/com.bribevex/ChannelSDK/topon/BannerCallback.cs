/*
 * Banner ad listener for the AnyThink SDK that only acts on a successful load: it logs, flags the
 * banner ready, shows it and schedules a reload. The other callbacks are empty, and a failed load
 * is only logged.
 */
using com.bribevex.Common;
using AnyThinkAds.Api;

namespace com.bribevex.ChannelSDK.topon
{
    class BannerCallback : ATBannerAdListener
    {
        /// <summary>
        /// Set true on a successful load and never cleared in this class.
        /// </summary>
        public bool adReady = false;
        public void onAdAutoRefresh(string unitId, ATCallbackInfo callbackInfo)
        {
        }

        public void onAdAutoRefreshFail(string unitId, string code, string message)
        {
        }

        public void onAdClick(string unitId, ATCallbackInfo callbackInfo)
        {
        }

        public void onAdClose(string unitId)
        {
        }

        public void onAdCloseButtonTapped(string unitId, ATCallbackInfo callbackInfo)
        {
        }

        public void onAdImpress(string unitId, ATCallbackInfo callbackInfo)
        {
        }

        public void onAdLoad(string unitId)
        {
            LogManager.LogWarning("Developer callback onAdLoad :" + unitId);
            adReady = true;
            IdiomSDKManager.showBannerAd();
            // The reload goes through the task queue with a delay of 50, so it runs after the show
            // call instead of inside this callback.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                IdiomSDKManager.reloadBnner();
            }, 50);
        }

        public void onAdLoadFail(string unitId, string code, string message)
        {
            LogManager.LogWarning("Developer callback onAdLoadFail : : " + unitId + "--code:" + code + "--msg:" + message);
        }
    }
}
