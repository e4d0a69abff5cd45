/*
 * Singleton grouping the ball game's signals: a combo-count signal, plus a nested set of view
 * signals that panels and world objects dispatch and listen to. Every signal is a readonly field
 * created with the singleton, so listeners attached to them stay for the instance's lifetime.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Ball
{
    public class BallSignalManager : Singleton<BallSignalManager>
    {
        /// <summary>
        /// 连击显示(连击次数)
        /// </summary>
        public readonly Signal<int> ShowDoubleClickSignal = new Signal<int>();

        /// <summary>
        /// UI、世界对象等等视图的信号管理器
        /// </summary>
        public readonly ViewManager ViewSignalManager = new ViewManager();

        /// <summary>
        /// Nested only to group signals; its single instance is ViewSignalManager.
        /// </summary>
        public class ViewManager
        {
            //主界面
            public readonly Signal BallSetPanelScoreSignal = new Signal();
            public readonly Signal BallSetPanelProgressSignal = new Signal();
            public readonly Signal BallSetPanelBallNumSignal = new Signal();
            public readonly Signal BallSetPanelCoinSignal = new Signal();
            public readonly Signal<bool> BallSetPanelStateSignal = new Signal<bool>();
            public readonly Signal<bool> BallSetPanelBeginnerGuidSignal = new Signal<bool>();
            public readonly Signal<float> BallSetPanelScaleSignal = new Signal<float>();
            public readonly Signal BallRefreshPhoneSignal = new Signal();
            public readonly Signal<float> IdiomMainRedPacketMoneySignal = new Signal<float>();
            public readonly Signal<RedPacketButtonParameter> BallMainUIRedPacketRefreshSignal = new Signal<RedPacketButtonParameter>();
            //转盘: 刷新金币; 红包抽奖结果(中奖金额, 红包总额)
            public readonly Signal BallTurnSetGoldSignal = new Signal();
            /// <summary>
            /// Payload order is the amount won, then the red-packet total.
            /// </summary>
            public readonly Signal<float, float> BallTurnStartLotterySignal = new Signal<float, float>();
            //提现界面
            public readonly Signal<float> BallMoenyRefreshSignal = new Signal<float>();
        }
    }
}
