/*
 * Wraps the AnyThink (TopOn) SDK for four ad kinds: banner, interstitial, native and rewarded
 * video, each with a fixed placement id. init registers one long-lived listener per kind, with
 * native and rewarded video sharing a single object, and then starts the SDK; initLoad preloads
 * every kind. Completion callbacks passed to load and show calls are stored in fields on those
 * listeners. Only the latest one per field is kept, so a newer call replaces a pending one.
 */
using System;
using AnyThinkAds.Api;
using com.bribevex.ChannelSDK.topon;
using com.bribevex.Common;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// TopOn广告: 初始化, 横幅、插屏、原生、激励视频的加载和展示
    /// </summary>
    public static class IdiomSDKManager
    {
        //TopOn后台的应用和广告位
        private const string AppId = "bribevex";
        private const string AppKey = "bribevex";
        private const string BannerPlacement = "banner";
        private const string InterstitialPlacement = "interstitial";
        private const string NativePlacement = "native";
        private const string VideoPlacement = "video";

        public static bool isInit;
        public static bool isShowNative;

        private static readonly BannerCallback _bannerCallback = new BannerCallback();
        private static readonly InterstitalCallback _interstitalCallback = new InterstitalCallback();
        private static readonly NativeVideoCallback _nativeVideoCallback = new NativeVideoCallback();

        public static void init()
        {
            // Repeat calls stop here once isInit has been set, so the listeners are not registered
            // again.
            if (isInit)
            {
                return;
            }
            ATBannerAd.setListener(_bannerCallback);
            ATInterstitialAd.setListener(_interstitalCallback);
            ATNativeAd.setListener(_nativeVideoCallback);
            ATRewardedVideo.setListener(_nativeVideoCallback);
            ATSDKAPI.initSDK(AppId, AppKey, new InitListener());
        }

        /// <summary>
        /// 初始化成功后预加载各类广告
        /// </summary>
        public static void initLoad()
        {
            loadBannerAd();
            loadInterstitialAd();
            loadNative();
            reloadVideo();
        }

        /// <summary>
        /// 红包满多少元可提现 (配置里是分)
        /// </summary>
        public static int GetRedValue()
        {
            // Integer division drops the remainder: a configured 1050 gives 10.
            return ManagerMediator.ConfigManager.GameConstantsConfig.RED_PACKET_CASH_MONEY_MAX / 100;
        }

        #region 横幅
        public static bool readyBannerAd()
        {
            return ATBannerAd.hasAdReady(BannerPlacement);
        }

        public static void loadBannerAd()
        {
            ATBannerAd.loadBannerAd(BannerPlacement);
        }

        public static void reloadBnner()
        {
            loadBannerAd();
        }

        public static void showBannerAd()
        {
            ATBannerAd.showBannerAd(BannerPlacement);
        }

        public static void reshowBannerAd()
        {
            showBannerAd();
        }
        #endregion

        #region 插屏
        public static bool readyInterstitialAd()
        {
            return ATInterstitialAd.hasInterstitialAdReady(InterstitialPlacement);
        }

        public static void loadInterstitialAd(Action onLoaded = null)
        {
            // The field is set before loading, so passing null also clears an action left by an
            // earlier load request.
            _interstitalCallback.loadSuccessAction = onLoaded;
            ATInterstitialAd.loadInterstitialAd(InterstitialPlacement);
        }

        /// <summary>
        /// 展示插屏, 关闭后回调onEnd
        /// </summary>
        public static void showInterstitialAd(Action onEnd)
        {
            LogManager.Log("show interstitial ad");
            // onEnd is stored on the shared interstitial listener; a second show before this one
            // closes replaces it.
            _interstitalCallback.showEndAction = onEnd;
            ATInterstitialAd.showInterstitialAd(InterstitialPlacement);
        }

        public static void showInterstitalAdNow()
        {
            // Passing null also discards any onEnd stored by an earlier show.
            showInterstitialAd(null);
        }
        #endregion

        #region 原生
        public static bool readyNative()
        {
            return ATNativeAd.hasAdReady(NativePlacement);
        }

        public static void loadNative(Action onLoaded = null)
        {
            _nativeVideoCallback.NativeLoadedAction = onLoaded;
            ATNativeAd.loadNativeAd(NativePlacement);
        }

        public static void showNative(int posY)
        {
            LogManager.Log("show native ad, posY:", posY);
            ATNativeAd.showNativeAd(NativePlacement, posY);
        }

        public static void cleanNative()
        {
            ATNativeAd.cleanNativeAd(NativePlacement);
        }
        #endregion

        #region 激励视频
        public static bool isVideoReady()
        {
            return ATRewardedVideo.hasAdReady(VideoPlacement);
        }

        public static void reloadVideo()
        {
            ATRewardedVideo.loadVideoAd(VideoPlacement);
        }

        /// <summary>
        /// 播放激励视频: 看完得到奖励回调success, 否则回调fail
        /// </summary>
        public static void showVideo(Action success, Action fail)
        {
            LogManager.Log("show rewarded video");
            // Both actions are stored before the ad shows; onRewardedVideoClosed picks exactly one
            // of them by isRewarded and then clears both.
            _nativeVideoCallback.VideoSuccessAction = success;
            _nativeVideoCallback.VideoFailAction = fail;
            ATRewardedVideo.showAd(VideoPlacement);
        }
        #endregion

        /// <summary>
        /// A single instance receives both native and rewarded video events. Its three action
        /// fields are separate, so native loads and video shows do not overwrite each other's
        /// callbacks.
        /// </summary>
        private class NativeVideoCallback : ATNativeAdListener, ATRewardedVideoListener
        {
            public Action NativeLoadedAction;
            public Action VideoSuccessAction;
            public Action VideoFailAction;

            public void onNativeAdLoaded(string unitId)
            {
                // The action is taken and the field cleared before invoking, so it runs once per
                // load request; a later loaded event with no new loadNative finds null.
                Action loaded = NativeLoadedAction;
                NativeLoadedAction = null;
                loaded?.Invoke();
            }

            public void onRewardedVideoLoaded(string unitId)
            {
                LogManager.Log("rewarded video loaded:", unitId);
            }

            public void onRewardedVideoClosed(string unitId, bool isRewarded)
            {
                LogManager.Log("rewarded video closed:", unitId, " rewarded:", isRewarded);
                // Both fields are cleared before the chosen action runs, so a callback that calls
                // showVideo again keeps its new actions instead of having them wiped.
                Action end = isRewarded ? VideoSuccessAction : VideoFailAction;
                VideoSuccessAction = null;
                VideoFailAction = null;
                // Loading starts here, before the callback runs, so the next video is fetched as
                // soon as one closes, whether or not it was rewarded.
                reloadVideo();
                end?.Invoke();
            }
        }
    }
}
