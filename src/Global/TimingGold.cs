/*
 * Drives a timed gold button from the shared timingGoldData record. A claim is allowed once
 * TIMING_GOLD_TIME seconds have passed since the last claim, up to EVERYDAY_GET_GOLD_COINS_NUM
 * claims per day. Start resets the daily count when the last claim was not today, and Update
 * recomputes the remaining cooldown every frame. A successful click counts the claim, stamps the
 * server time, saves the model and opens the gold reward panel.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using Signals = com.bribevex.Context.Game.Signals;

public class TimingGold : MonoBehaviour
{
    [SerializeField] private Button button;
    [SerializeField] private Text tipValue;
    

    private ImportedActivityModel localModel;
    private TimingGoldData timingGoldData;


    private void Start()
    {
        button.onClick.AddListener(ClaimClick);
        localModel = Singleton<ImportedActivityModel>.Instance;
        timingGoldData = localModel.localActivityData.timingGoldData;
        // The reset is not saved here; ClaimClick's SaveData writes it along with the next claim.
        if (!ManagerMediator.SystemTimeManager.IsToday(timingGoldData.lastClaimTime))
        {
            timingGoldData.dailyCount = 0;
        }
        RefreshUI();
    }

    private void Update()
    {
        // 冷却: 上次领取后 TIMING_GOLD_TIME 秒可再领
        long passed = (ManagerMediator.SystemTimeManager.ServerTime - timingGoldData.lastClaimTime) / 1000;
        timingGoldData.coolDownTime = System.Math.Max(0, ImportedActivityModel.TIMING_GOLD_TIME - passed);
        bool wasReceivable = timingGoldData.canReceive;
        timingGoldData.canReceive = timingGoldData.coolDownTime == 0;
        // Redraws every frame while cooling so the countdown text ticks, and once more on the
        // frame the button turns claimable. While it stays claimable, nothing is redrawn.
        if (!timingGoldData.canReceive || !wasReceivable)
        {
            RefreshUI();
        }
    }
    
    private void ClaimClick()
    {
        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        
        // The daily cap is checked before the cooldown, so a capped player sees the limit prompt
        // even when the timer has finished.
        if (timingGoldData.dailyCount >= ImportedActivityModel.EVERYDAY_GET_GOLD_COINS_NUM)
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachMaxReceiveCount));
        }
        else
        {
            if (timingGoldData.canReceive)
            {
                timingGoldData.dailyCount++;
                timingGoldData.lastClaimTime = ManagerMediator.SystemTimeManager.ServerTime;
                timingGoldData.canReceive = false;
                localModel.localActivityData.timingGoldData = timingGoldData;
                localModel.SaveData();
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.BallGetSomethingSuccess,
                    ShowParams = new object[] { ItemType.GOLD, (float)ImportedActivityModel.TIMING_GOLD_COINS_NUM }
                });
                RefreshUI();
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.NoReachReceiveTime));
            }
        }
        
        
    }
    
    private void RefreshUI()
    {
        if (timingGoldData.canReceive)
        {
            tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTitle);
        }
        else
        {
            tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTimeTitle, 
                    SystemTimeManager.GetTimeHourMinuteSecondFormat(timingGoldData.coolDownTime));
        }
    }
}
