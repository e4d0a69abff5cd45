// Stand-in for StrangeIoC's mediation (strange.extensions.mediation): a View registers with the context found up its
// parents, gets injected, and gets its bound Mediator added, injected with the view and registered; removed with it.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }
}

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        // Not copied by Instantiate (as in Unity): a clone registers anew.
        [NonSerialized] internal bool Registered;
        [NonSerialized] internal List<Mediator> Mediators;

        protected virtual void Awake()
        {
            if (!Registered) BubbleToContext(false);
        }

        // A view that found no context on Awake tries again, then falls back to the first context.
        protected virtual void Start()
        {
            if (!Registered) BubbleToContext(true);
        }

        protected virtual void OnDestroy()
        {
            var mediators = Mediators;
            Mediators = null;
            if (mediators == null) return;
            foreach (var m in mediators)
            {
                if ((object)m == null) continue;
                m.OnRemove();
                if (m != null) Destroy(m);
            }
        }

        void BubbleToContext(bool finalTry)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var contextView = t.GetComponent<ContextView>();
                if (contextView != null && contextView.Context != null)
                {
                    contextView.Context.AddView(this);
                    return;
                }
            }
            if (finalTry) Context.FirstContext?.AddView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    internal class MediationBinding : IMediationBinding
    {
        internal Type MediatorType;
        public IMediationBinding To<T>() { MediatorType = typeof(T); return this; }
    }

    public class MediationBinder : IMediationBinder
    {
        readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        public IMediationBinding Bind<T>()
        {
            var binding = new MediationBinding();
            bindings[typeof(T)] = binding;
            return binding;
        }

        // Injects the view (+ [PostConstruct]), then adds the mediator bound to its type (or nearest base type),
        // injects it with the view and calls OnRegister().
        internal void Register(View view)
        {
            view.Registered = true;
            var injector = (InjectionBinder)InjectionBinder;
            injector.Inject(view);
            for (var type = view.GetType(); type != null && type != typeof(View); type = type.BaseType)
            {
                if (!bindings.TryGetValue(type, out var binding) || binding.MediatorType == null) continue;
                var mediator = (Mediator)view.gameObject.AddComponent(binding.MediatorType);
                (view.Mediators ??= new List<Mediator>()).Add(mediator);
                injector.Inject(mediator, new[] { new KeyValuePair<Type, object>(view.GetType(), view) });
                mediator.OnRegister();
                return;
            }
        }
    }
}
