// Stand-in for UnityEngine's Debug and LogType (Unity engine): log calls raise Application.logMessageReceived and echo to the console.
using System;
using System.Diagnostics;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        [ThreadStatic] static bool s_Raising;

        public static bool isDebugBuild => false;

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        public static void LogException(Exception exception)
        {
            Emit(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        static void Write(LogType type, object message)
        {
            var stackTrace = type == LogType.Log ? "" : new StackTrace(2, false).ToString();
            Emit(type, message == null ? "Null" : message.ToString(), stackTrace);
        }

        static void Emit(LogType type, string condition, string stackTrace)
        {
            if (Host.EchoLogs) Console.Out.WriteLine("[" + type + "] " + condition);
            if (s_Raising) return; // a handler that logs (e.g. on a failed log write) must not recurse without end
            s_Raising = true;
            try { Application.RaiseLog(condition, stackTrace, type); }
            finally { s_Raising = false; }
        }
    }
}
