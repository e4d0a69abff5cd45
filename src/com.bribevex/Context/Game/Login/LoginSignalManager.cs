/*
 * Declares the login start signal type and an empty signal-manager singleton used by the context
 * bindings.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Login
{
    public class LoginStartSignal : Signal
    {
    }

    // 登录模块没有自己的信号 (登录经 LoginModel, 进入大厅经 SceneSignalManager)
    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
    }
}
