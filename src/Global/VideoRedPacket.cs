/*
 * Shows a video red packet button limited by a daily free count and by a cooldown of
 * EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME seconds since the last claim, both read from
 * videoRedPacketData in the shared activity model. Start hides the object when red packets are
 * off; otherwise it listens for videoRefreshUI and draws once. OnDestroy removes both the listener
 * and the countdown timer. A click that passes both checks sets the video packet type on the model
 * and starts RedPacketManager's ad handler. RefreshUI chooses between a hidden, exhausted,
 * counting-down or claimable look.
 */
using System.Collections;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using UnityEngine;
using UnityEngine.UI;
using Signals = com.bribevex.Context.Game.Signals;

public class VideoRedPacket : MonoBehaviour
{
    [SerializeField] private Button button;
    [SerializeField] private GameObject tip;
    [SerializeField] private Text tipValue;
    [SerializeField] private Text name;
    [SerializeField] private GameObject redDot;


    private ImportedActivityModel localModel;

    private void Start()
    {
        if (Singleton<BallModel>.Instance.IsNotShowRed())
        {
            GameObjectHelper.SetActiveSilent(this.gameObject,false);  
            return;
        }
        GameObjectHelper.SetActiveSilent(this.gameObject,true);        
        button.onClick.AddListener(ClaimClick);
        localModel = Singleton<ImportedActivityModel>.Instance;
        Singleton<NResponder>.Instance.addEventListener("videoRefreshUI", RefreshUI);
        RefreshUI();
    }

    private void OnEnable()
    {
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
        Singleton<NResponder>.Instance.removeEventListener("videoRefreshUI", RefreshUI);
        Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("vedioRedPacket");
    }

    private void ClaimClick()
    {
        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        
        // Remaining free uses are the daily allowance minus dailyCount; zero or less shows the
        // limit prompt and stops.
        if (ImportedActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM
            - localModel.localActivityData.videoRedPacketData.dailyCount <= 0)
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.TheGoldCoinUpperLimit));
            return;
        }

        int cdTime = ImportedActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
        // The cooldown is compared in milliseconds, so cdTime seconds is scaled by 1000.
        if (ManagerMediator.SystemTimeManager.ServerTime - localModel.localActivityData.videoRedPacketData.lastClaimTime < cdTime * 1000)
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.CoolingTime));
            return;
        }
        
        GetReward();
    }
    
    
    private void GetReward()
    {
        localModel.OpenRedPacketType = OpenRedPacketType.VideoRedPacket;
        RedPacketManager.Instance.GetADHandler(true);
        
    }

    /// <summary>
    /// The ArrayList parameter only fits the event listener signature and is not read.
    /// </summary>
    private void RefreshUI(ArrayList arr = null)
    {
        int maxMoney = ImportedActivityModel.RED_PACKET_CASH_MONEY_MAX;
        // The cash cap is checked before anything else, and the button is hidden once the balance
        // reaches it.
        if (localModel.gameDetailData.RedpacketMoney >= maxMoney)
        {
            GameObjectHelper.SetActiveSilent(this.gameObject,false);
            return;
        }
        int totalCount = ImportedActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_FREE_NUM;
        // With no free uses left, the tip, red dot and animation are turned off and the text is
        // cleared; no countdown is started.
        if (totalCount - localModel.localActivityData.videoRedPacketData.dailyCount <= 0)
        {
            this.gameObject.GetComponent<Animator>().enabled = false;
            this.gameObject.transform.localEulerAngles=Vector3.zero;
            GameObjectHelper.SetActiveSilent(redDot,false);
            tipValue.text = "";
            GameObjectHelper.SetActiveSilent(tip,false);
            return;
        }

        int cdTime = ImportedActivityModel.EVERYDAY_VIDEO_RECEIVE_RED_PACKET_TIME;
        GameObjectHelper.SetActiveSilent(tip,true);
        // Elapsed seconds since the last claim. While this is below cdTime, a per-tick countdown
        // keyed vedioRedPacket is registered for the remainder; for example, a 300-second cooldown
        // with 120 seconds elapsed counts down from 180.
        float serverTimeSpace = MathUtils.SafeDivideLong(ManagerMediator.SystemTimeManager.ServerTime - localModel.localActivityData.videoRedPacketData.lastClaimTime, 1000);
        if (serverTimeSpace < cdTime)
        {
            this.gameObject.GetComponent<Animator>().enabled = false;
            this.gameObject.transform.localEulerAngles=Vector3.zero;
            GameObjectHelper.SetActiveSilent(redDot.gameObject,false);
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("vedioRedPacket", cdTime - serverTimeSpace,
                time =>
                {
                    // At zero the timer is removed and RefreshUI runs again, which now takes the
                    // claimable branch and shows the remaining free count.
                    if (time <= 0)
                    {
                        Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("vedioRedPacket");
                        RefreshUI();
                    }
                    else
                        tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.VideoOpenTimeTitle, SystemTimeManager.GetTimeHourMinuteSecondFormat(time));

                });
        }
        else
        {
            tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.FreeTodayNumTitle ,totalCount - localModel.localActivityData.videoRedPacketData.dailyCount);
            this.gameObject.GetComponent<Animator>().enabled = true;
            GameObjectHelper.SetActiveSilent(redDot,true);
        }
    }
}
