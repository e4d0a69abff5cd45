// Stand-in for the AnyThink/TopOn ad SDK's calls (AnyThinkAds.Api): initialisation succeeds, every ad loads at once,
// showing draws nothing and ends at once, and the listeners are called back as the SDK would (a rewarded video ends
// rewarded). It pays nothing: the game pays in its own callback.
using System.Collections.Generic;

namespace AnyThinkAds.Api
{
    public static class ATSDKAPI
    {
        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            listener?.initSuccess();
        }
    }

    // Native-ad callback: the ad of the placement has loaded.
    public interface ATNativeAdListener
    {
        void onNativeAdLoaded(string placementId);
    }

    // Rewarded-video callbacks: loaded, and closed (with or without the reward earned).
    public interface ATRewardedVideoListener
    {
        void onRewardedVideoLoaded(string placementId);
        void onRewardedVideoClosed(string placementId, bool isRewarded);
    }

    public static class ATBannerAd
    {
        static ATBannerAdListener s_Listener;
        static readonly HashSet<string> s_Ready = new HashSet<string>();

        public static void setListener(ATBannerAdListener listener) => s_Listener = listener;
        public static bool hasAdReady(string placementId) => s_Ready.Contains(placementId);

        public static void loadBannerAd(string placementId)
        {
            s_Ready.Add(placementId);
            s_Listener?.onAdLoad(placementId);
        }

        public static void showBannerAd(string placementId)
        {
            if (s_Ready.Contains(placementId)) s_Listener?.onAdImpress(placementId, new ATCallbackInfo());
        }
    }

    public static class ATInterstitialAd
    {
        static ATInterstitialAdListener s_Listener;
        static readonly HashSet<string> s_Ready = new HashSet<string>();

        public static void setListener(ATInterstitialAdListener listener) => s_Listener = listener;
        public static bool hasInterstitialAdReady(string placementId) => s_Ready.Contains(placementId);

        public static void loadInterstitialAd(string placementId)
        {
            s_Ready.Add(placementId);
            s_Listener?.onInterstitialAdLoad(placementId);
        }

        // An ad is shown once: it shows, and is closed at once.
        public static void showInterstitialAd(string placementId)
        {
            if (!s_Ready.Remove(placementId))
            {
                s_Listener?.onInterstitialAdFailedToShow(placementId);
                return;
            }
            var info = new ATCallbackInfo();
            s_Listener?.onInterstitialAdShow(placementId, info);
            s_Listener?.onInterstitialAdClose(placementId, info);
        }
    }

    public static class ATNativeAd
    {
        static ATNativeAdListener s_Listener;
        static readonly HashSet<string> s_Ready = new HashSet<string>();

        public static void setListener(ATNativeAdListener listener) => s_Listener = listener;
        public static bool hasAdReady(string placementId) => s_Ready.Contains(placementId);

        public static void loadNativeAd(string placementId)
        {
            s_Ready.Add(placementId);
            s_Listener?.onNativeAdLoaded(placementId);
        }

        // Shown at the given height of the screen: nothing is drawn.
        public static void showNativeAd(string placementId, int posY) { }

        public static void cleanNativeAd(string placementId) => s_Ready.Remove(placementId);
    }

    public static class ATRewardedVideo
    {
        static ATRewardedVideoListener s_Listener;
        static readonly HashSet<string> s_Ready = new HashSet<string>();

        public static void setListener(ATRewardedVideoListener listener) => s_Listener = listener;
        public static bool hasAdReady(string placementId) => s_Ready.Contains(placementId);

        public static void loadVideoAd(string placementId)
        {
            s_Ready.Add(placementId);
            s_Listener?.onRewardedVideoLoaded(placementId);
        }

        // A loaded video plays to its end and is closed rewarded; one not loaded closes without the reward.
        public static void showAd(string placementId)
        {
            bool isRewarded = s_Ready.Remove(placementId);
            s_Listener?.onRewardedVideoClosed(placementId, isRewarded);
        }
    }
}
