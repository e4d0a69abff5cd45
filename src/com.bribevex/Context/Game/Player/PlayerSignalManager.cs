/*
 * Declares the player module's start signal type and an empty signal-manager singleton for its
 * context bindings.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Player
{
    public class PlayerStartSignal : Signal
    {
    }

    // 玩家模块 (用户协议, 防沉迷, 实名认证界面) 没有自己的信号
    public class PlayerSignalManager : Singleton<PlayerSignalManager>
    {
    }
}
