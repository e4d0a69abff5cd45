/*
 * Base class for scene commands that injects the scene model and the scene signal manager into
 * every subclass.
 */
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Scene
{
    public abstract class SceneBaseCommand : CommandBase
    {
        [Inject] public SceneModel Model { get; set; }
        [Inject] public SceneSignalManager SignalManager { get; set; }
    }
}
