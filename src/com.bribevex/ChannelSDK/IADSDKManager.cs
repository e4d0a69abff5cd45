/*
 * Defines what an ad SDK back end must provide for video, banner, interstitial and native ads.
 * Each ad kind has load, ready-check and show calls, and most kinds also have a remove or clean
 * call. Video and interstitial report their results through callbacks.
 */
using System;

namespace com.bribevex.ChannelSDK
{
    public interface IADSDKManager
    {
        void InitSDK();

        void loadVideo();
        /// <summary>
        /// Reports the outcome through successfunc or failfunc rather than a return value.
        /// </summary>
        void showVideo(System.Action successfunc, System.Action failfunc);
        bool isVideoReady();
        void cleanVideoAD();

        void loadBannerAd();
        void showBannerAdRect();
        void showBannerAd();
        void removeBannerAd();
        void hideBannerAd();
        void reshowBannerAd();
        bool readyBannerAd();

        /// <summary>
        /// Takes a loadsuccess callback for when the load completes.
        /// </summary>
        void loadInterstitialAd(Action loadsuccess);
        void showInterstitialAd(System.Action showsuccess);
        bool readyInterstitialAd();

        void loadNative();
        void loadNative(System.Action loadsuccess);

        void showNative();
        void showNative(int posy);
        void showNativeDown();
        void showNativeTop();
        /// <summary>
        /// 游戏结算native用
        /// </summary>
        void showNativeMiddle();
        bool readyNative();
        void cleanNative();

    }
}
