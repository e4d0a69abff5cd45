/*
 * Singleton grouping the activity StrangeIoC signals into command, view and service sets; only
 * ViewManager declares any signals. Each signal is a readonly field created once with its manager.
 * The code that dispatches a signal and the listeners, such as ChipMainUIMediator, therefore share
 * the same instance.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Activity
{
    public class ActivitySignalManager : Singleton<ActivitySignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
            public CommandManager()
            {
            }


        }
        public class ViewManager
        {
            public readonly Signal NewerAwardSignal = new Signal();

            public readonly Signal<long> RefreshRentTimeSignal = new Signal<long>();
            public readonly Signal<int> RefreshRentVideoTimeSignal = new Signal<int>();
            public readonly Signal RefreshMoenySignal = new Signal();


            /// <summary>
            /// Typed signals pass server reply objects or values straight to listeners.
            /// ChipMainUIMediator routes RefreshChipDailySignSignal to View.RefreshDaily and
            /// StartChipTurnSignal to View.StartLottery.
            /// </summary>
            public readonly Signal<GCDailyBonus> DividSetItemSignal = new Signal<GCDailyBonus>();
            public readonly Signal<int> RefreshChipDailySignSignal = new Signal<int>();
            public readonly Signal<GCPhoneDraw> StartChipTurnSignal = new Signal<GCPhoneDraw>();
            public readonly Signal ServerGiftIconSignal = new Signal();
            public readonly Signal OneDrawSetPaiSignal = new Signal();
            public readonly Signal OneDrawOpenPaiSignal = new Signal();
            public readonly Signal MoneyRefreshSignal = new Signal();
            public readonly Signal OneDrawPlayPaiSignal = new Signal();
            public readonly Signal<float> RedPacketRefreshSignal = new Signal<float>();

        }

        public class ServiceManager
        {
            public ServiceManager()
            {
            }
        }
    }
}
