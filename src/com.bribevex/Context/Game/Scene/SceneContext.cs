/*
 * Wires the scene module. It registers the scene signal manager and model singletons with the
 * start command. It binds the change-scene signal to ChangeSceneCommand, and it pairs the loading
 * view with its mediator.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneContext : SignalMVCSContext<SceneStartSignal>
    {
        public SceneContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<SceneSignalManager, SceneModel, SceneStartCommand>(Singleton<SceneSignalManager>.Instance,
                Singleton<SceneModel>.Instance);
            CommandBinder.Bind(Singleton<SceneSignalManager>.Instance.CommandSignalManager.ChangeSceneSignal)
                .To<ChangeSceneCommand>();
            BindUIView<SceneLoadingUIView, SceneLoadingUIMediator>();
        }
    }
}
