/*
 * Creates one 3D actor instance from a prefab path, either taken from a PrefabPoolManager or
 * instantiated directly. It places the instance under the parent with the stored local position,
 * rotation and scale, and moves it to the UI3D layer. The pool chosen in InstantiateAsync is
 * remembered, so Destroy returns the instance to that same pool or destroys it when there was no
 * pool.
 */
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 按预制体生成的3D演员: 放在父节点(界面的UI3D摄像机)下, 用给定的局部位置/旋转/缩放
    /// </summary>
    public class ActorController : IActorController
    {
        private readonly string _prefabPath;
        private readonly Transform _parent;
        private readonly TransformHelper.TransformData _transformData;
        /// <summary>
        /// Set only by InstantiateAsync. Null means the instance was loaded directly and must be
        /// destroyed rather than despawned.
        /// </summary>
        private PrefabPoolManager _pool;

        public GameObject Instance { get; private set; }

        public ActorController(string prefabPath, Transform parent, TransformHelper.TransformData transformData)
        {
            _prefabPath = prefabPath;
            _parent = parent;
            _transformData = transformData;
        }

        public IEnumerator InstantiateAsync(bool isTakeObjFromPool, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority)
        {
            _pool = isTakeObjFromPool ? prefabPoolManager : null;
            // Both paths load synchronously, so the instance exists before the coroutine first
            // yields.
            Instance = null != _pool ? _pool.Spawn(_prefabPath, _parent) : RInstancePrefabLoader.Load(_prefabPath, true, _parent).InstanceAsset;
            if (null == Instance)
            {
                LogManager.LogError("无法生成演员", _prefabPath);
                yield break;
            }
            Instance.transform.localPosition = _transformData.LocalPosition;
            Instance.transform.localRotation = _transformData.LocalRotation;
            Instance.transform.localScale = _transformData.LocalScale;
            Instance.SetLayer((int)Layer.UI3D);
            // Yields one frame after setup, so a caller waiting on this coroutine resumes the
            // frame after the actor is placed. On failure the coroutine ends without that wait.
            yield return null;
        }

        /// <summary>回收到池里(从池里取的), 或销毁</summary>
        public void Destroy()
        {
            if (null != _pool)
            {
                // Despawn ignores a null instance, so this is harmless if InstantiateAsync failed.
                _pool.Despawn(_prefabPath, Instance);
            }
            else
            {
                GameObjectHelper.DestroyImmediate(Instance);
            }
            // Cleared so that a later Destroy passes null instead of an instance that was already
            // returned or destroyed.
            Instance = null;
        }
    }
}
