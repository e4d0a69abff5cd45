/*
 * Base for strange mediators that injects the context view and the shared common, SDK, UI signal
 * and UI model services, the same set CommandBase gets but without its DataManager shortcut.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    public abstract class MediatorBase : strange.extensions.mediation.impl.Mediator,IContextInjectInterface
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public UnityEngine.GameObject ContextView { get; set; }

        [Inject]
        public CommonManager CommonManager { get; set; }

        [Inject]
        public UnitySDKManager UnitySDKManager { get; set; }

        [Inject]
        public UISignalManager UISignalManager { get; set; }
        
        /// <summary>
        /// 通用UIModel
        /// </summary>
        [Inject]
        public UIModel UIModel { get; set; }
        
    }
}
