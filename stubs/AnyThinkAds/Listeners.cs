// Stand-in for the AnyThink/TopOn ad SDK's listener interfaces (AnyThinkAds.Api): exactly the callbacks the project's topon classes implement.
namespace AnyThinkAds.Api
{
    // Ad details handed to the callbacks; the project reads none of them.
    public class ATCallbackInfo { }

    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }

    public interface ATBannerAdListener
    {
        void onAdLoad(string placementId);
        void onAdLoadFail(string placementId, string code, string message);
        void onAdImpress(string placementId, ATCallbackInfo callbackInfo);
        void onAdClick(string placementId, ATCallbackInfo callbackInfo);
        void onAdAutoRefresh(string placementId, ATCallbackInfo callbackInfo);
        void onAdAutoRefreshFail(string placementId, string code, string message);
        void onAdClose(string placementId);
        void onAdCloseButtonTapped(string placementId, ATCallbackInfo callbackInfo);
    }

    public interface ATInterstitialAdListener
    {
        void onInterstitialAdLoad(string placementId);
        void onInterstitialAdLoadFail(string placementId, string code, string message);
        void onInterstitialAdShow(string placementId, ATCallbackInfo callbackInfo);
        void onInterstitialAdFailedToShow(string placementId);
        void onInterstitialAdClose(string placementId, ATCallbackInfo callbackInfo);
        void onInterstitialAdClick(string placementId, ATCallbackInfo callbackInfo);
        void onInterstitialAdStartPlayingVideo(string placementId, ATCallbackInfo callbackInfo);
        void onInterstitialAdEndPlayingVideo(string placementId, ATCallbackInfo callbackInfo);
        void onInterstitialAdFailedToPlayVideo(string placementId, string code, string message);
    }
}
