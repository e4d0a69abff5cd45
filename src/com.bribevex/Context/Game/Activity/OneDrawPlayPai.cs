/*
 * MonoBehaviour that turns parameterless calls into the three one-draw view signals on the shared
 * ActivitySignalManager. The cash-out mediator forwards these signals to the draw panel's
 * PlayWenHao, SetPai and OpenPai.
 */
using UnityEngine;
using com.bribevex.ChannelSDK;
using com.bribevex.Activity;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Activity
{
    public class OneDrawPlayPai : MonoBehaviour
    {
        /// <summary>播放问号</summary>
        public void PlayWenHao()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawPlayPaiSignal.Dispatch();
        }

        /// <summary>设置牌</summary>
        public void SetPai()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawSetPaiSignal.Dispatch();
        }

        /// <summary>打开牌</summary>
        public void Open()
        {
            Singleton<ActivitySignalManager>.Instance.ViewSignalManager.OneDrawOpenPaiSignal.Dispatch();
        }
    }
}
