/*
 * Scene component that creates its SceneContext when Unity calls Awake.
 */
namespace com.bribevex.Context.Game.Scene
{
    public class SceneRoot : ContextRoot<SceneRoot, SceneContext>
    {
        void Awake()
        {
            Context = new SceneContext(this);
        }
    }
}
