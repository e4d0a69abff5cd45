/*
 * Base class for strange commands that gives every command the context view and the shared common,
 * SDK, UI signal and UI model services through property injection, plus a DataManager shortcut.
 */
using com.bribevex.SDK;
using com.bribevex.Context.UI;
using com.bribevex.Common;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context
{
    public class CommandBase : strange.extensions.command.impl.Command, IContextInjectInterface
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public UnityEngine.GameObject ContextView { get; set; }

        [Inject]
        public CommonManager CommonManager { get; set; }

        /// <summary>
        /// Read through CommonManager on each access, so it can only be used after injection has
        /// filled CommonManager.
        /// </summary>
        protected DataManager DataManager => CommonManager.DataManager;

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
