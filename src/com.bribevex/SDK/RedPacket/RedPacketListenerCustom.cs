/*
 * Implements the game's red-packet callbacks. Opening goes straight to
 * RedPacketManager.OpenRedPacket when BallModel says no ad is to be shown. Otherwise it opens only
 * after a rewarded video reports success, and a failed video clears IsClickOpen.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;

namespace com.bribevex.SDK.RedPacket
{
    // 游戏的红包回调 (BallModel.RedPckageInit): 开红包先看激励视频, 看完再向服务器领取
    public class RedPacketListenerCustom : RedPacketListener
    {
        public void onInitSuccess()
        {
            LogManager.Log("RedPacket init success, money:", RedPacketManager.Instance.playerMoney);
        }

        public void onOpen()
        {
            if (Singleton<BallModel>.Instance.IsNotShowAD())
            {
                RedPacketManager.Instance.OpenRedPacket();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // With no video ready the tap only triggers a reload. Nothing opens and
                // IsClickOpen is left as it is, so the player has to tap again.
                IdiomSDKManager.reloadVideo();
            }
        }

        private void ShowVideoSuccess()
        {
            // The reward is reported before the packet is opened, so it is logged even if the open
            // request later fails.
            AllSDKManager.RewardReport("rewardSuccess", "redPacket");
            RedPacketManager.Instance.OpenRedPacket();
        }

        private void ShowVideoFail()
        {
            RedPacketManager.Instance.IsClickOpen = false;
        }
    }
}
