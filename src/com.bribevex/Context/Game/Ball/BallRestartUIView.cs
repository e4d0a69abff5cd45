/*
 * Restart dialog view. When shown, it displays a native ad and resets a flowing-light shader
 * effect, then slides that effect each frame until it reveals the Start button. Start either
 * grants the restart directly or after a rewarded video. It then closes the dialog and asks the
 * game to restart through an NResponder event. On hide, it resumes the model's red-packet timer
 * and swaps in a fresh native ad if one was showing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.Activity;
using com.bribevex.Context.Game.Ball.Responder;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Context.Game.Ball
{
    public class BallRestartUIView: BallBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        [AutoUIInject("Bg")]
        public EventTriggerListener Bg;
        [AutoUIInject("Panel/Start")]
        public EventTriggerListener StartGame;
        [AutoUIInject("Panel/Start/UIFX_Restart")]
        public GameObject UIFX_Collect;
        [AutoUIInject("Panel/Start/UIFX_Restart/UIFX")]
        public Image UIFX;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.ShowNative(-240);
            // Resets only the x offset of the flowing-light texture to 0 and keeps y, so the sweep
            // starts from the beginning each time the dialog opens.
            Vector2 offsetF =  UIFX.material.GetTextureOffset("_FlowlightTex");
            UIFX.material.SetTextureOffset("_FlowlightTex",new Vector2(0,offsetF.y));
        }

        private void Update()
        {
            // Every frame while the effect object is active, the light moves 0.04 left in texture
            // space.
            if (UIFX_Collect.activeSelf)
            {
                var offset =  UIFX.material.GetTextureOffset("_FlowlightTex");
                var newOffset =new Vector2( offset.x-0.04f,offset.y);
                UIFX.material.SetTextureOffset("_FlowlightTex",newOffset);
                // Starting from 0, the offset first reads at or below -1.1 on about the 29th
                // frame, since 28 × 0.04 = 1.12. Start is activated then, and only if it is not
                // already active.
                if (offset.x <= -1.1f&& !StartGame.gameObject.activeSelf)
                {
                    GameObjectHelper.SetActiveSilent(StartGame.gameObject, true);
                }

            }
        }

        public void RestartVideoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // When red content is hidden, the restart is granted without any video.
            if (Model.IsNotShowRed())
            {
                ShowVideoSuccess();
                return;
            }
            if (ConfigManager.AppInfoConfig.IsAndroidNextVersion()
                || Model.IsAllNotHave)
            {
                ShowVideoSuccess();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // When no video is ready, it requests a reload and nothing else happens until the
                // next tap.
                IdiomSDKManager.reloadVideo();
            }

        }

        public void ShowVideoSuccess()
        {

            // Runs on every granted path, including the direct ones that show no video, so
            // TotalAdsWatched rises on each restart.
            Singleton<ImportedActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            // The dialog closes itself before the "restartgame" event is dispatched to the game.
            Singleton<NResponder>.Instance.dispatchEvent("restartgame", null);
            AllSDKManager.RewardReport("rewardSuccess", "refresh");
        }

        public void ShowVideoFail()
        {
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Resumes the red-packet check that BallMainUIView.RestartEvent stopped before opening
            // this dialog.
            Model.RestartCheckRedPackageTime();
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                // If a native ad is showing, it is cleared and a new one is loaded right away.
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }
    }
}
