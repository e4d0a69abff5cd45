/*
 * Two lazily created singleton holders. Singleton<T> builds a plain object through
 * ReflectionUtils.New on first access. UnitySingletonPersistent<T> reuses a scene component of
 * type T, or else creates a GameObject carrying one, and stops handing it out once any instance is
 * destroyed. Static fields belong to each closed generic type, so every T has its own instance,
 * lock and flag.
 */
using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    public class Singleton<T>
    {
        /// <summary>
        /// 单例实例
        /// </summary>
        private static T s_Instance;

        /// <summary>
        /// 单例实例
        /// </summary>
        public static T Instance
        {
            get
            {
                // Fast path without the lock; the second null check inside the lock keeps two
                // threads from both creating an instance.
                if (s_Instance != null)
                {
                    return s_Instance;
                }

                lock (s_Lock)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = (T)ReflectionUtils.New(typeof(T));
                    }
                }

                return s_Instance;
            }
        }

        private static object s_Lock = new object();
    }

    /// <summary>
    /// 持续存在/单例工具（使变成单例工具需继承该类）
    /// </summary>
    public class UnitySingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
    {
        #region 数据成员

        /// <summary>
        /// 单例实例
        /// </summary>
        private static T s_Instance;

        /// <summary>
        /// 程序退出开关
        /// </summary>
        private static bool s_ApplicationIsQuitting = false;

        #endregion

        #region 外部接口

        /// <summary>
        /// 单例实例
        /// </summary>
        public static T Instance
        {
            get
            {
                // Set by OnDestroy and never cleared here, so after the first destroy every access
                // logs a warning and returns null.
                if (s_ApplicationIsQuitting)
                {
                    LogManager.LogWarning("[Singleton] Instance '" + typeof(T) + "' already destroyed on application quit." + " Won't create again - returning null.");
                    return null;
                }

                lock (s_Lock)
                {
                    if (s_Instance != null)
                    {
                        return s_Instance;
                    }

                    // An existing scene object is preferred; if several exist, the one found first
                    // is still returned after an error is logged.
                    s_Instance = (T)FindObjectOfType(typeof(T));

                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        LogManager.LogError("[Singleton] Something went really wrong " + " - there should never be more than 1 singleton!" + " Reopening the scene might fix it.");
                        return s_Instance;
                    }

                    if (s_Instance != null)
                    {
                        return s_Instance;
                    }

                    // Nothing found: a new GameObject named "(singleton) " plus the type name
                    // without namespace gets the component through TouchComponent.
                    GameObject singleton = new GameObject("(singleton) " + TypeUtils.GetTypeNameWithoutNamespace(typeof(T)));
                    s_Instance = GameObjectHelper.TouchComponent<T>(singleton);

                    // DontDestroyOnLoad is applied only in play mode, keeping the object across
                    // scene loads.
                    if (Application.isPlaying)
                    {
                        DontDestroyOnLoad(singleton);
                    }
                }

                return s_Instance;
            }
        }

        #endregion

        #region 生命周期方法

        protected virtual void OnDestroy()
        {
            // Any destroyed instance of this T flips the flag, not only one destroyed at
            // application quit.
            s_ApplicationIsQuitting = true;
        }

        #endregion

        private static object s_Lock = new object();
    }
}
