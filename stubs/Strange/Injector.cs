// Stand-in for StrangeIoC's injector (strange.extensions.injector): bindings by type (To / ToValue / ToSingleton /
// CrossContext), GetInstance, and [Inject] property injection followed by [PostConstruct].
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using strange.extensions.context.api;

namespace strange.extensions.injector.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
    }

    public interface IInjectionBinder : IInstanceProvider
    {
        IInjectionBinding Bind<T>();
        void Unbind<T>();
    }

    public interface ICrossContextInjectionBinder : IInjectionBinder
    {
        IInjectionBinder CrossContextBinder { get; set; }
    }

    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToValue(object value);
        IInjectionBinding ToSingleton();
        IInjectionBinding CrossContext();
    }
}

namespace strange.extensions.injector.impl
{
    using strange.extensions.injector.api;

    public class InjectionBinding : IInjectionBinding
    {
        readonly InjectionBinder owner;
        internal readonly Type Key;
        Type type;
        object value;
        bool hasValue, singleton;

        internal InjectionBinding(InjectionBinder owner, Type key) { this.owner = owner; Key = key; }

        public IInjectionBinding To<T>() { type = typeof(T); return this; }
        public IInjectionBinding ToValue(object o) { value = o; hasValue = true; return this; }
        public IInjectionBinding ToSingleton() { singleton = true; return this; }

        public IInjectionBinding CrossContext()
        {
            (owner.CrossContextBinder as InjectionBinder)?.Add(this);
            return this;
        }

        // A value or a made singleton is returned as it is; otherwise a new instance, injected by the asking binder.
        internal object GetValue(InjectionBinder asker)
        {
            if (hasValue) return value;
            return asker.Create(type ?? Key, null, this);
        }

        internal void KeepSingleton(object o)
        {
            if (singleton) { value = o; hasValue = true; }
        }
    }

    // The binder of one context; a shared one (CrossContextBinder) holds the cross-context bindings of all contexts.
    public class InjectionBinder : ICrossContextInjectionBinder
    {
        readonly Dictionary<Type, InjectionBinding> bindings = new Dictionary<Type, InjectionBinding>();

        public IInjectionBinder CrossContextBinder { get; set; }

        // The context's GameObject, injected for [Inject(ContextKeys.CONTEXT_VIEW)].
        internal object ContextView;

        public IInjectionBinding Bind<T>() => Add(new InjectionBinding(this, typeof(T)));

        internal InjectionBinding Add(InjectionBinding binding)
        {
            bindings[binding.Key] = binding;
            return binding;
        }

        public void Unbind<T>() => bindings.Remove(typeof(T));

        // Own bindings first, then the cross-context ones.
        internal InjectionBinding GetBinding(Type key)
        {
            return bindings.TryGetValue(key, out var b) ? b : (CrossContextBinder as InjectionBinder)?.GetBinding(key);
        }

        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        // An unbound concrete class is made and injected (not bound).
        public object GetInstance(Type key)
        {
            var binding = GetBinding(key);
            if (binding != null) return binding.GetValue(this);
            if (key.IsAbstract || key.IsInterface)
            {
                UnityEngine.Debug.LogError("[StrangeIoC] no binding for " + key.FullName);
                return null;
            }
            return Create(key, null, null);
        }

        // Makes an instance, keeps it first if it is a singleton (so cycles end), then injects it.
        internal object Create(Type type, IList<KeyValuePair<Type, object>> extras, InjectionBinding singletonOf)
        {
            var o = Activator.CreateInstance(type, true);
            singletonOf?.KeepSingleton(o);
            return Inject(o, extras);
        }

        // Sets the public [Inject] properties (extras, e.g. signal arguments or the mediated view, win over bindings),
        // then calls the [PostConstruct] methods. Unresolvable properties are logged and left as they are.
        internal object Inject(object target, IList<KeyValuePair<Type, object>> extras = null)
        {
            var type = target.GetType();
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var attr = p.GetCustomAttribute<Inject>(true);
                if (attr == null || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                if (TryResolve(p.PropertyType, attr.Name, extras, out var value)) p.SetValue(target, value);
                else UnityEngine.Debug.LogError("[StrangeIoC] cannot inject " + type.Name + "." + p.Name + " (" + p.PropertyType.Name +
                                                (attr.Name != null ? ", name " + attr.Name : "") + "): no binding");
            }
            foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.GetParameters().Length != 0 || !Attribute.IsDefined(m, typeof(PostConstruct), true)) continue;
                try { m.Invoke(target, null); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            return target;
        }

        bool TryResolve(Type type, object name, IList<KeyValuePair<Type, object>> extras, out object value)
        {
            value = null;
            if (name != null)
            {
                if (!Equals(name, ContextKeys.CONTEXT_VIEW) || ContextView == null) return false;
                value = ContextView;
                return true;
            }
            if (extras != null)
            {
                foreach (var e in extras) if (e.Key == type) { value = e.Value; return true; }
                foreach (var e in extras) if (type.IsAssignableFrom(e.Key)) { value = e.Value; return true; }
            }
            var binding = GetBinding(type);
            if (binding == null) return false;
            value = binding.GetValue(this);
            return true;
        }
    }
}
