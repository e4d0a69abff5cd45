/*
 * Keeps a stack of inactive instances for each prefab path. Despawn hides an instance and pushes
 * it onto the stack. Spawn pops the most recently returned live instance, reparents it and shows
 * it. When none is left, Spawn instantiates a new one synchronously.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 预制体实例池: 按资源路径复用实例, 回收的实例隐藏起来等下次取用
    /// </summary>
    public class PrefabPoolManager
    {
        public enum PrefabPriority
        {
            High,
        }

        /// <summary>
        /// A stack is created on the first Despawn of a path; Spawn never adds entries.
        /// </summary>
        private readonly Dictionary<string, Stack<GameObject>> _pools = new Dictionary<string, Stack<GameObject>>();

        public GameObject Spawn(string path, Transform parent)
        {
            if (_pools.TryGetValue(path, out Stack<GameObject> pool))
            {
                // Instances destroyed while pooled compare equal to null through Unity's ==
                // overload, so they are dropped and the next one is tried.
                while (pool.Count > 0)
                {
                    GameObject go = pool.Pop();
                    if (null != go)
                    {
                        go.transform.SetParentSilent(parent);
                        go.SetActiveSilent(true);
                        return go;
                    }
                }
            }
            // If the prefab cannot load, this returns null.
            return RInstancePrefabLoader.Load(path, true, parent).InstanceAsset;
        }

        public void Despawn(string path, GameObject go)
        {
            if (null == go)
            {
                return;
            }
            go.SetActiveSilent(false);
            if (!_pools.TryGetValue(path, out Stack<GameObject> pool))
            {
                _pools[path] = pool = new Stack<GameObject>();
            }
            pool.Push(go);
        }
    }
}
