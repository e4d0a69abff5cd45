/*
 * Caches one T: Unity's overloaded == reports a destroyed instance as null, which triggers a fresh
 * FindObjectOfType, and only if none is found is a new GameObject with T created and kept across
 * scene loads.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    // 场景中唯一的组件: 第一次访问时查找, 没有则创建一个常驻的 GameObject
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = FindObjectOfType<T>();
                    if (s_Instance == null)
                    {
                        s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                        DontDestroyOnLoad(s_Instance.gameObject);
                    }
                }
                return s_Instance;
            }
        }
    }
}
