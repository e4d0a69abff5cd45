/*
 * Strange signal that carries a single float to its listeners.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context
{
    public class TickSignal : strange.extensions.signal.impl.Signal<float>
    {

    }
}
