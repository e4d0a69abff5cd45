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
        RefreshUI();
    }

    private void Update()
    {
    }
    
    private void ClaimClick()
    {
        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        
        if (timingGoldData.dailyCount >= ImportedActivityModel.EVERYDAY_GET_GOLD_COINS_NUM)
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ReachMaxReceiveCount));
        }
        else
        {
            if (timingGoldData.canReceive)
            {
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
