/*
 * Static pool of GameObject instances keyed by resource path. createPrefab returns a pooled
 * instance when one is waiting; otherwise it instantiates from a prefab that is loaded once via
 * Resources.Load and then cached. deletePrefab returns an instance to its path's pool and detaches
 * it from its parent, without activating, deactivating or resetting it. init runs from
 * createPrefab, and deletePrefab relies on it having already run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.bribevex.Context.Game3D.manager
{
    public class PrefabPool3DManager
    {
        //对象池存储
        private static Dictionary<string, List<GameObject>> instanceMap;

        private static Dictionary<string, GameObject> prefabMap;

        public static void init() {
            // Runs only once, and later calls keep the existing pools and cached prefabs.
            if (instanceMap != null) return;

            instanceMap = new Dictionary<string, List<GameObject>>();
            prefabMap = new Dictionary<string, GameObject>();
        }


        /// <summary>
        /// 删除物品，放回到对象池
        /// </summary>
        /// <param name="path"></param>
        /// <param name="obj"></param>
        public static void deletePrefab(string path, GameObject obj) {

            List<GameObject> poolList;

  
            // An existing list has the object appended, while a key that holds a null list is
            // dropped and replaced with a fresh list.
            if (instanceMap.ContainsKey(path))
            {

                instanceMap.TryGetValue(path, out poolList);
                if (poolList != null)
                {
                    poolList.Add(obj);
                    obj.transform.parent = null;
                    return;
                }
                else
                {
                    instanceMap.Remove(path);
                }
            }


            poolList = new List<GameObject>();
            poolList.Add(obj);
            obj.transform.parent = null;
            instanceMap.Add(path, poolList);
            return;
        }


        /// <summary>
        /// 创建游戏物品
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static GameObject createPrefab(String path) {

            init();
            List<GameObject> poolList;




            if (instanceMap.ContainsKey(path))
            {
                if (instanceMap.TryGetValue(path, out poolList))
                {
                    // Takes the oldest pooled instance first; removing the emptied key means
                    // ContainsKey afterwards signals that an instance is available.
                    GameObject obj = poolList[0];
                    poolList.RemoveAt(0);

                    if (poolList.Count <= 0)
                    {
                        instanceMap.Remove(path);
                    }
                    return obj;
                }
                else
                {
                    return null;
                }

            }




            // 出现一个 新类型
            GameObject prefab;
            if (prefabMap.ContainsKey(path))
            {
                if (prefabMap.TryGetValue(path, out prefab))
                {
                    return GameObject.Instantiate(prefab);
                }
                else
                {
                    return null;
                }
            }
            else
            {

                //加载Prefab
                prefab = Resources.Load<GameObject>(path);
                // Caching the loaded prefab lets later misses for the same path instantiate
                // without loading it again.
                prefabMap.Add(path, prefab);
                return GameObject.Instantiate(prefab);
            }

        }
    }
}
