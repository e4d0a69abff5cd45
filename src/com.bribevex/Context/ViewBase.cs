/*
 * Base strange view that receives the context's root GameObject through injection.
 */
using com.bribevex.Common;
using strange.extensions.context.api;

namespace com.bribevex.Context
{
    public abstract class ViewBase:strange.extensions.mediation.impl.View, IContextInjectInterface
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public UnityEngine.GameObject ContextView { get; set; }
    }
}
