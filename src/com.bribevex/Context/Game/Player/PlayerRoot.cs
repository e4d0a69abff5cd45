/*
 * Scene component that creates its PlayerContext when Unity calls Awake.
 */
namespace com.bribevex.Context.Game.Player
{
    public class PlayerRoot : ContextRoot<PlayerRoot, PlayerContext>
    {
        void Awake()
        {
            Context = new PlayerContext(this);
        }
    }
}
