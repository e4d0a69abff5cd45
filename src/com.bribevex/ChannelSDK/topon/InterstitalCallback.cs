/*
 * Interstitial ad listener that passes SDK events to two optional hooks. loadSuccessAction fires
 * on both load and show. showEndAction fires, deferred, whenever a show ends by closing, failing
 * to play or failing to show. Closing also asks IdiomSDKManager to load the next interstitial, and
 * the other events are only logged.
 */
using System;
using AnyThinkAds.Api;
using UnityEngine;

namespace com.bribevex.ChannelSDK.topon
{
    public class InterstitalCallback : ATInterstitialAdListener
    {
        /// <summary>
        /// Set true after a load; nothing in this class clears it.
        /// </summary>
        public bool adReady = false;
        public Action loadSuccessAction;
        public Action showEndAction;
        public void onInterstitialAdClick(string unitId, ATCallbackInfo callbackInfo)
        {
            UnityEngine.Debug.Log("Developer callback onInterstitialAdClick :" + unitId);
        }

        public void onInterstitialAdClose(string unitId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer callback onInterstitialAdClose :" + unitId);
            showEndHandler();
            // A fresh interstitial is requested after each close, but a failed play or a failed
            // show does not request one here.
            IdiomSDKManager.loadInterstitialAd();
        }

        public void onInterstitialAdEndPlayingVideo(string unitId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer callback onInterstitialAdEndPlayingVideo :" + unitId);
           
        }

        public void onInterstitialAdFailedToPlayVideo(string unitId, string code, string message)
        {
            showEndHandler();
            Debug.Log("Developer callback onInterstitialAdFailedToPlayVideo :" + unitId + "--code:" + code + "--msg:" + message);
        }

        public void onInterstitialAdLoad(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdLoad :" + unitId);
            // The hook runs before adReady is set, so it still sees this instance's previous flag.
            if (loadSuccessAction != null) {
                loadSuccessAction();
            }
            adReady = true;
        }

        public void onInterstitialAdLoadFail(string unitId, string code, string message)
        {
            Debug.Log("Developer callback onInterstitialAdLoadFail :" + unitId + "--code:" + code + "--msg:" + message);
        }

        public void onInterstitialAdShow(string unitId, ATCallbackInfo callbackInfo)
        {
            // The same hook as on load runs again here, so it fires once per load and once more
            // per show.
            if (loadSuccessAction != null)
            {
                loadSuccessAction();
            }
            Debug.Log("Developer callback onInterstitialAdShow :" + unitId);
        }

        public void onInterstitialAdStartPlayingVideo(string unitId, ATCallbackInfo callbackInfo)
        {
            Debug.Log("Developer callback onInterstitialAdStartPlayingVideo :" + unitId);
        }
        
        public void onInterstitialAdFailedToShow(string unitId)
        {
            showEndHandler();
            Debug.Log("Developer callback onInterstitialAdFailedToShow :" + unitId);
        }

        /// <summary>
        /// Returns quietly when no end hook is set; otherwise it queues the hook with a 0.2 delay
        /// on the task queue, so it never runs inside the SDK callback itself.
        /// </summary>
        void showEndHandler()
        {
            if (showEndAction == null) {
                return;
            }

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                showEndAction();
            }, 0.2f);
        }
    }
}
