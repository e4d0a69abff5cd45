/*
 * Declares the scene start signal and a singleton exposing the change-scene signal. SceneContext
 * binds that signal to ChangeSceneCommand, so dispatching it with a parameter object starts a
 * scene change.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneStartSignal : Signal
    {
    }

    public class SceneSignalManager : Singleton<SceneSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();

        public class CommandManager
        {
            // 切换场景
            public readonly Signal<ChangeSceneCommand.CommandParam> ChangeSceneSignal = new Signal<ChangeSceneCommand.CommandParam>();
        }
    }
}
