/*
 * Creates the broadcast context in Awake and passes itself as the context's view.
 */
namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoRoot : ContextRoot<GuangBoRoot, GuangBoContext>
    {
        void Awake()
        {
            Context = new GuangBoContext(this);
        }
    }
}
