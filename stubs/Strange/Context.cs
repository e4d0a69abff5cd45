// Stand-in for StrangeIoC's contexts (strange.extensions.context): Context -> CrossContext -> MVCSContext, started
// synchronously in the constructor, and ContextView, the MonoBehaviour that holds a context.
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
    public enum ContextKeys { CONTEXT_VIEW }

    public interface IContext
    {
        object ContextView { get; }
        // A View registers with the context it found (mediation).
        void AddView(object view);
    }
}

namespace strange.extensions.context.impl
{
    public class Context : IContext
    {
        // The first context made; it owns the cross-context bindings that later contexts share.
        public static IContext FirstContext;

        // The GameObject of the ContextView this context was made with.
        public object ContextView { get; set; }

        public Context(object view)
        {
            // A first context whose GameObject is gone (an earlier run) is replaced.
            if (FirstContext == null || FirstContext.ContextView is UnityEngine.Object old && old == null) FirstContext = this;
            ContextView = view is Component c ? c.gameObject : view;
            if (view is ContextView cv && cv.Context == null) cv.Context = this;
            AddCoreComponents();
            Start();
        }

        protected virtual void AddCoreComponents() { }

        protected virtual void InstantiateCoreComponents() { }

        /// <summary>
        /// Unlike StrangeIoC's Start, which after MapBindings also runs postBindings and Launch,
        /// this stub stops once the bindings are mapped, so no launch step runs for the context.
        /// </summary>
        public virtual IContext Start()
        {
            InstantiateCoreComponents();
            MapBindings();
            return this;
        }

        protected virtual void MapBindings() { }

        public virtual void AddView(object view) { }

        internal void OnRemove()
        {
            if (FirstContext == this) FirstContext = null;
        }
    }

    public class CrossContext : Context
    {
        public ICrossContextInjectionBinder InjectionBinder { get; set; }

        public CrossContext(object view) : base(view) { }

        protected override void AddCoreComponents()
        {
            base.AddCoreComponents();
            var shared = FirstContext != this && FirstContext is CrossContext first && first.InjectionBinder != null
                ? first.InjectionBinder.CrossContextBinder
                : new InjectionBinder();
            InjectionBinder = new InjectionBinder { CrossContextBinder = shared, ContextView = ContextView };
            InjectionBinder.Bind<IInjectionBinder>().ToValue(InjectionBinder);
            InjectionBinder.Bind<IContext>().ToValue(this);
        }
    }

    public class MVCSContext : CrossContext
    {
        public ICommandBinder CommandBinder { get; set; }
        public IMediationBinder MediationBinder { get; set; }

        public MVCSContext(MonoBehaviour view) : base(view) { }

        protected override void AddCoreComponents()
        {
            base.AddCoreComponents();
            InjectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
            InjectionBinder.Bind<IMediationBinder>().To<mediation.impl.MediationBinder>().ToSingleton();
        }

        protected override void InstantiateCoreComponents()
        {
            base.InstantiateCoreComponents();
            CommandBinder = InjectionBinder.GetInstance<ICommandBinder>();
            MediationBinder = InjectionBinder.GetInstance<IMediationBinder>();
        }

        public override void AddView(object view)
        {
            (MediationBinder as mediation.impl.MediationBinder)?.Register((View)view);
        }
    }

    public class ContextView : MonoBehaviour
    {
        public IContext Context { get; set; }

        protected virtual void OnDestroy()
        {
            (Context as Context)?.OnRemove();
        }
    }
}
