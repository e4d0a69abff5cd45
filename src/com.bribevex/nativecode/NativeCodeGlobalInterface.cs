/*
 * Answers the native-level queries from Unity itself: the application identifier as the package
 * name, and Debug.isDebugBuild, which is true in development builds and in the Editor.
 */
using UnityEngine;

namespace com.bribevex.nativecode
{
    /// <summary>
    /// 原生层接口: 包名、是否调试包
    /// </summary>
    public static class NativeCodeGlobalInterface
    {
        public static string GetPackageName()
        {
            return Application.identifier;
        }

        public static bool IsDebug()
        {
            return Debug.isDebugBuild;
        }
    }
}
