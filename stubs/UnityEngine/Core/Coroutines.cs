// Stand-in for UnityEngine's coroutine types (Unity engine): YieldInstruction, Coroutine, WaitForSeconds, WaitUntil.
// The scheduler that resumes them is StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Host;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Stopped, m_Done;
        internal object m_Wait;
        internal double m_WaitUntil;
        internal int m_WaitFrame;

        internal Coroutine(MonoBehaviour host, IEnumerator routine)
        {
            m_Host = host; m_Routine = routine;
            m_Stack.Push(routine);
        }
    }

    /// Waits the given seconds of scaled game time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
}
