/*
 * MVCS context driven by signals: it swaps in a signal-aware command binder and fires TStartSignal
 * once the base start-up is done. Subclasses use MapBindings to share their signal manager and
 * model across contexts and to tie the start signal to a start command. BindUIView pairs a view
 * with its mediator and registers it as a UI.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Context
{
    public abstract class SignalMVCSContext<TStartSignal> : MVCSContext where TStartSignal : strange.extensions.signal.impl.Signal
    {
      

        protected SignalMVCSContext(MonoBehaviour view) :base(view)
        {
        }

        public override strange.extensions.context.api.IContext Start()
        {
            // The base start-up runs first, so bindings exist before the start signal is fetched
            // and dispatched.
            base.Start();

            // 启动这个SignalContext
            InjectionBinder.GetInstance<TStartSignal>().Dispatch();

          
            return this;
        }

        protected override void AddCoreComponents()
        {
            
            base.AddCoreComponents();
            // The default command binder is unbound and replaced with a SignalCommandBinder
            // singleton, so commands can be bound to signals such as TStartSignal.
            InjectionBinder.Unbind<ICommandBinder>();
            InjectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
        }

        protected void MapBindings<TSignalManager, TModel, TStartCommand>(TSignalManager signalManager, TModel model)
            where TSignalManager : Singleton<TSignalManager>
            where TModel : Singleton<TModel>
            where TStartCommand : strange.extensions.command.impl.Command
        {
            InjectionBinder.Bind<TSignalManager>().ToValue(signalManager)
                           .CrossContext();
            InjectionBinder.Bind<TModel>().ToValue(model)
                           .CrossContext();
            // Once makes the start command run a single time.
            CommandBinder.Bind<TStartSignal>().To<TStartCommand>().Once();
        }

        protected void BindUIView<TUIView,TUIMediator>()
            where TUIMediator : UIMediator
        {
            MediationBinder.Bind<TUIView>().To<TUIMediator>();
            //------ 如果是UI的话，还要注册到UI所需的表中
            if (!UIDefine.TypeNameDict.TryGetValue(typeof(TUIView),out UIDefine.Name uiName))
            {
                LogManager.LogError("没有找到对应",typeof(TUIView),"的UI名");
                return;
            }
            // Maps the UI name to the view type and this context's view, overwriting any earlier
            // entry for that name.
            UIDefine.NameDefineDict[uiName] = new KeyValuePair<Type, GameObject>(typeof(TUIView), ContextView as GameObject);

        }

    }
}
