/*
 * Receives the ad SDK's init result: on success it marks IdiomSDKManager as initialised and then
 * starts its initial loads, and on failure it only logs.
 */
using com.bribevex.Common;
using AnyThinkAds.Api;

namespace com.bribevex.ChannelSDK.topon
{
    public class InitListener : ATSDKInitListener
    {
        public void initSuccess()
        {
            UnityEngine.Debug.Log("Developer Develop callback SDK initSuccess");
            IdiomSDKManager.isInit = true;
            IdiomSDKManager.initLoad();
        }

        void loadInterstitialEnd() {
        }

        public void initFail(string msg)
        {
            UnityEngine.Debug.Log("Developer callback SDK initFail:" + msg);
        }
    }
}
