/*
 * Base class for game UI views that adds only the injected GameSignalManager.
 */
using com.bribevex.Context.UI;


namespace com.bribevex.Context.Game
{
    public abstract class GameBaseUIView : UIView
    {
        [Inject] public GameSignalManager SignalManager { get; set; }
    }
}
