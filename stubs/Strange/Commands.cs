// Stand-in for StrangeIoC's commands (strange.extensions.command): Command and the SignalCommandBinder, which runs
// a new injected command each time a bound signal is dispatched.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.api
{
    public interface ICommandBinder
    {
        ICommandBinding Bind<T>();
        ICommandBinding Bind(object signal);
    }

    public interface ICommandBinding
    {
        ICommandBinding To<T>();
        ICommandBinding Once();
    }
}

namespace strange.extensions.command.impl
{
    public class Command
    {
        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        public virtual void Execute() { }
    }

    internal class CommandBinding : ICommandBinding
    {
        readonly SignalCommandBinder binder;
        internal readonly BaseSignal Signal;
        internal readonly List<Type> Commands = new List<Type>();
        internal bool IsOnce;

        internal CommandBinding(SignalCommandBinder binder, BaseSignal signal) { this.binder = binder; Signal = signal; }

        public ICommandBinding To<T>() { Commands.Add(typeof(T)); return this; }
        public ICommandBinding Once() { IsOnce = true; return this; }

        internal void OnDispatch(object[] args) => binder.Run(this, args);
    }

    public class SignalCommandBinder : ICommandBinder
    {
        readonly Dictionary<BaseSignal, CommandBinding> bindings = new Dictionary<BaseSignal, CommandBinding>();

        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        // By type: the signal is bound as a singleton in the injector (unless bound already), so that
        // InjectionBinder.GetInstance<TSignal>() gives the instance whose dispatch runs the command.
        public ICommandBinding Bind<T>()
        {
            var injector = (InjectionBinder)InjectionBinder;
            if (injector.GetBinding(typeof(T)) == null) injector.Bind<T>().ToSingleton();
            return Bind(injector.GetInstance<T>());
        }

        public ICommandBinding Bind(object signal)
        {
            var s = (BaseSignal)signal;
            if (bindings.TryGetValue(s, out var binding)) return binding;
            binding = new CommandBinding(this, s);
            bindings[s] = binding;
            s.CommandListeners += binding.OnDispatch;
            return binding;
        }

        // A new command per dispatch, injected with the context's bindings plus the arguments by their declared types.
        internal void Run(CommandBinding binding, object[] args)
        {
            if (binding.IsOnce)
            {
                binding.Signal.CommandListeners -= binding.OnDispatch;
                bindings.Remove(binding.Signal);
            }
            var types = binding.Signal.GetTypes();
            var extras = new List<KeyValuePair<Type, object>>();
            for (var i = 0; i < args.Length && i < types.Length; i++) extras.Add(new KeyValuePair<Type, object>(types[i], args[i]));
            var injector = (InjectionBinder)InjectionBinder;
            foreach (var type in binding.Commands.ToArray())
                ((Command)injector.Create(type, extras, null)).Execute();
        }
    }
}
