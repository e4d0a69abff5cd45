/*
 * Hooks the button in Start so each click plays the button sound and makes the device vibrate;
 * nothing else happens on click.
 */
using com.bribevex.Activity;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using Signals = com.bribevex.Context.Game.Signals;

public class DailyGold : MonoBehaviour
{
    [SerializeField] private Button button;



    private void Start()
    {
        button.onClick.AddListener(ClaimClick);
    }

    private void Update()
    {
    }

    private void ClaimClick()
    {
        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        
        AllSDKManager.Vibrate();
    }
}
