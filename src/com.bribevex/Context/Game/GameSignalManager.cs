/*
 * Declares the game start signal and a click signal carrying one EventTriggerListener. A singleton
 * groups further signals into command, view and service sets; only the service set holds a signal,
 * SendCGMessageSignal, which GameContext maps to SendCGMessageCommand.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.signal.impl;
using UnityEngine;


namespace com.bribevex.Context.Game
{
    public class GameStartSignal : Signal
    {
    }

    public class ClickSignal : Signal<EventTriggerListener>
    {
    }

    public class GameSignalManager : Singleton<GameSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
        }

        public class ViewManager
        {
        }

        public class ServiceManager
        {
            /// <summary>
            /// Dispatching this with a CommandParam runs SendCGMessageCommand, which receives the
            /// dispatched value through its injected Param.
            /// </summary>
            public readonly Signal<SendCGMessageCommand.CommandParam> SendCGMessageSignal =
                new Signal<SendCGMessageCommand.CommandParam>();
        }
    }
}
