/*
 * Adds the injected message payload, typed as object, to scene commands that implement
 * IMessageHandleCommand.
 */
namespace com.bribevex.Context.Game.Scene
{
    public abstract class SceneBaseMessageHandleCommand : SceneBaseCommand, IMessageHandleCommand
    {
        [Inject] public object MessageContent { get; set; }
    }
}
