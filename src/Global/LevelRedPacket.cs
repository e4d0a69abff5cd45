/*
 * Shows a level-based red packet button whose state comes from comparing three things: the
 * received-level marker in the activity model's local data, the player's game level, and the table
 * of reward levels. Start hides the object when red packets are switched off. Otherwise it
 * registers RefreshUI on the levelRedPackRefresh event and draws once, and OnDestroy removes that
 * listener. A click either hands off to RedPacketManager's ad handler with the level packet type
 * set, or shows a prompt when no new reward level has been reached.
 */
using System.Collections;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Signals = com.bribevex.Context.Game.Signals;

public class LevelRedPacket : MonoBehaviour
{
    [SerializeField] private Button button;
    [SerializeField] private GameObject spine;
    [SerializeField] private TextMeshProUGUI tipValue;
    [SerializeField] private GameObject redDot;

    private ImportedActivityModel localModel;
    private LevelRedPacketData levelData;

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
        levelData = localModel.localActivityData.levelRedPacketData;
        Singleton<NResponder>.Instance.addEventListener("levelRedPackRefresh", RefreshUI);
        RefreshUI();
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
        Singleton<NResponder>.Instance.removeEventListener("levelRedPackRefresh", RefreshUI);
    }

    private void ClaimClick()
    {
        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
        
        int currentReceived = localModel.localActivityData.levelRedPacketData.receievedLevelReward;
        bool hasSatisfiedReward = false; // 此时玩家有没有领取拥有的奖励
        // Scans each level after the last rewarded one up to the current game level. For example,
        // with 10 received, game level 23 and 20 in the list, level 20 matches and the claim goes
        // ahead.
        for (int i = currentReceived + 1; i <= localModel.gameDetailData.GameLevel; i++)
        {
            if (TableTemplateRedPacketLevel.RedPacketLevelList.Contains(i))
            {
                hasSatisfiedReward = true;
                break;
            }
        }
        if (hasSatisfiedReward)
        {
            // Records on the shared model which packet is being opened before the ad handler
            // starts.
            localModel.OpenRedPacketType = OpenRedPacketType.LevelRedPacket;
            RedPacketManager.Instance.GetADHandler(true);
        }
        else
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.RedPacketNotReceiveLevelTitle));
        }
    }

    /// <summary>
    /// The ArrayList parameter only matches the event listener signature and is not read.
    /// </summary>
    private void RefreshUI(ArrayList arr = null)
    {
        int maxMoney = ImportedActivityModel.RED_PACKET_CASH_MONEY_MAX;
        int maxLevel = ImportedActivityModel.MAX_LEVEL_REDPACKET;
        int currentReceived = localModel.localActivityData.levelRedPacketData.receievedLevelReward;
        // Hides the button when the received marker is below 0 or at least MAX_LEVEL_REDPACKET, or
        // when the cash balance is above RED_PACKET_CASH_MONEY_MAX.
        if ((currentReceived < 0 || currentReceived >= maxLevel) || localModel.gameDetailData.RedpacketMoney > maxMoney)
        {
            GameObjectHelper.SetActiveSilent(this.gameObject,false);
            return;
        }
        // Branch order matters: -1 (no later reward level) is not greater than a non-negative game
        // level, so it falls through to the second branch. With list 10, 20, 30 and 10 received,
        // the next level is 20. At game level 15 the tip names level 20; at game level 25 the
        // claimable look is shown.
        int nextAttainableReward = GetNextAttainableLevelRedPacket(false);
        if (nextAttainableReward > localModel.gameDetailData.GameLevel)
        {
            //未达到
            GameObjectHelper.SetActiveSilent(redDot,false);
            tipValue.text = StringUtils.TransformString(ManagerMediator.TextDict.GetString(TextDictType.NumLayerCanReceiveTitle ,nextAttainableReward));
            GameObjectHelper.SetActiveSilent(spine, false);
            // Disabling the Animator leaves the transform where the animation last put it, so the
            // rotation is reset by hand.
            GetComponent<Animator>().enabled = false;
            transform.localEulerAngles = Vector3.zero;
        }
        else if(nextAttainableReward == -1)
        {
            GameObjectHelper.SetActiveSilent(redDot.gameObject, false);
            GameObjectHelper.SetActiveSilent(tipValue.gameObject, false);
            GameObjectHelper.SetActiveSilent(spine, false);
            GetComponent<Animator>().enabled = false;
            transform.localEulerAngles = Vector3.zero;
            GameObjectHelper.SetActiveSilent(this.gameObject,false);
        }
        else
        {
            GameObjectHelper.SetActiveSilent(redDot.gameObject, true);
            tipValue.text = ManagerMediator.TextDict.GetString(TextDictType.CanReceiveTitle);
            GameObjectHelper.SetActiveSilent(spine,true);
            GetComponent<Animator>().enabled = true;
        }
    }
    
    /// <summary>
    /// 是否可以领取十级红包
    /// </summary>
    public static int GetNextAttainableLevelRedPacket(bool skipCurrent = false)
    {
        // Returns the next reward level above the stored received marker, or -1 once every listed
        // level has been passed.
        int receievedLevelReward = Singleton<ImportedActivityModel>.Instance.localActivityData.levelRedPacketData.receievedLevelReward;
        return GetNextLevelRedPacket(receievedLevelReward);
    }

    /// <summary>
    /// 获取从指定等级起，比指定等级大的下一个等级
    /// </summary>
    private static int GetNextLevelRedPacket(int preLevel)
    {
        // Returns the first entry greater than preLevel in list order, which is the smallest such
        // level only when the table list is ascending. For example, list 10, 20, 30 with preLevel
        // 30 returns -1.
        var list = TableTemplateRedPacketLevel.RedPacketLevelList;
        for (int i = 0; i < list.Count; i++)
        {
            if (preLevel < list[i])
            {
                return list[i];
            }
        }

        return -1;
    }
}
