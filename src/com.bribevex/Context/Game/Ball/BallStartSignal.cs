using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 启动本context的信号
    /// </summary>
    public class BallStartSignal : Signal
    {
    }
}
