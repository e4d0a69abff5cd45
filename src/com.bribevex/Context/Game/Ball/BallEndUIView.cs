/*
 * Shows the round's score and starts a new round. Each time the view is shown, the score text is
 * filled from the model's current score. Restart plays the click sound, clears the end flag,
 * resets the model data, closes this view and broadcasts a "restartgame" event with no payload.
 * Hiding the view restarts the model's red-package timer.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 球球游戏结束界面: 台面上的球达到上限, 显示本局分数, 重新开始新的一局
    /// </summary>
    public class BallEndUIView : BallBaseUIView
    {
        [AutoUIInject("Panel/Score/Value")]
        public Text Score;
        [AutoUIInject("Panel/Restart")]
        public EventTriggerListener Restart;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Score.text = Model.CurrentScore.ToString();
        }

        public void RestartEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Model.IsEnd = false;
            Model.ResetData();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<NResponder>.Instance.dispatchEvent("restartgame", null);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.RestartCheckRedPackageTime();
        }
    }
}
