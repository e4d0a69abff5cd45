// Stand-in for StrangeIoC's injection attributes (global namespace, as the project uses them): [Inject], [Inject(name)], [PostConstruct].
using System;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
    public Inject() { }
    public Inject(object name) { Name = name; }
    public object Name { get; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute { }

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    // The project only imports this namespace.
    internal class EventDispatcherPlaceholder { }
}

namespace strange.extensions.pool.api
{
    // The project only imports this namespace.
    internal interface IPoolPlaceholder { }
}
