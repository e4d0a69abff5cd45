/*
 * Holds the entrance references. Coroutines start on EntranceRoot when it is set; otherwise they
 * start on a hidden host that is created when first needed and kept across scene loads.
 */
using System.Collections;
using UnityEngine;

namespace com.bribevex.Common
{
    // 游戏入口的全局信息, 以及不依附于具体对象的协程
    public static class ContextEntranceUtils
    {
        private static MonoBehaviour s_CoroutineHost;

        public static Entrance Entrance { get; set; }

        // 入口根节点 (GameRoot), 各模块的 Root 挂在它下面
        public static MonoBehaviour EntranceRoot { get; set; }

        public static bool CanShellDestory { get; set; }

        // 在入口根节点上启动协程; 没有入口根节点时用一个常驻的宿主对象
        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            // A null routine starts nothing and returns null.
            if (routine == null)
            {
                return null;
            }
            var host = EntranceRoot;
            if (host == null)
            {
                // Unity's null check also treats a destroyed host as missing, so a new host is
                // created in that case.
                if (s_CoroutineHost == null)
                {
                    var go = new GameObject("(ContextEntranceUtils) CoroutineHost");
                    Object.DontDestroyOnLoad(go);
                    s_CoroutineHost = go.AddComponent<CoroutineHost>();
                }
                host = s_CoroutineHost;
            }
            return host.StartCoroutine(routine);
        }

        private sealed class CoroutineHost : MonoBehaviour
        {
        }
    }
}
