// Stand-in for StrangeIoC's signals (strange.extensions.signal.impl): synchronous typed events with 0-2 arguments,
// which a SignalCommandBinder can also hook to run commands.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    public class BaseSignal
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        // Command bindings (SignalCommandBinder) listen here with the dispatch arguments; RemoveAllListeners keeps them.
        internal Action<object[]> CommandListeners;

        internal void Add(Delegate listener)
        {
            if (listener != null && !listeners.Contains(listener)) listeners.Add(listener);
        }

        internal void Remove(Delegate listener) => listeners.Remove(listener);

        // A copy, so that listeners added or removed during a dispatch do not disturb it.
        internal Delegate[] Listeners() => listeners.ToArray();

        internal void DispatchToCommands(params object[] args) => CommandListeners?.Invoke(args);

        public virtual void RemoveAllListeners() => listeners.Clear();

        // The declared argument types, in order (commands get the arguments injected by these types).
        public virtual Type[] GetTypes() => Type.EmptyTypes;
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action listener) => Add(listener);
        public void RemoveListener(Action listener) => Remove(listener);

        public void Dispatch()
        {
            foreach (Action listener in Listeners()) listener();
            DispatchToCommands();
        }
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> listener) => Add(listener);
        public void RemoveListener(Action<T> listener) => Remove(listener);
        public override Type[] GetTypes() => new[] { typeof(T) };

        public void Dispatch(T a)
        {
            foreach (Action<T> listener in Listeners()) listener(a);
            DispatchToCommands(a);
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> listener) => Add(listener);
        public void RemoveListener(Action<T, U> listener) => Remove(listener);
        public override Type[] GetTypes() => new[] { typeof(T), typeof(U) };

        public void Dispatch(T a, U b)
        {
            foreach (Action<T, U> listener in Listeners()) listener(a, b);
            DispatchToCommands(a, b);
        }
    }
}
