/*
 * Creates UI effects from prefabs. Open only builds an Effect handle holding the resolved path and
 * parent; nothing loads until Play is called on that handle. Play instantiates the prefab, passes
 * it to the callback, and schedules Destroy 1.5 seconds later through the task queue. Destroy
 * removes the object and then calls onFinish. Ending an effect early through the manager or the
 * handle leaves the delayed call nothing to do.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// UI动效(连击、气泡、飘字提示): 在父节点(默认UI根)下生成动效预制体, 显示一段时间后销毁
    /// </summary>
    public class UIDynamicEffectManager
    {
        private const float ShowTimeInSeconds = 1.5f;

        public IUIDynamicEffectController Open(UIDynamicEffectName name, Transform parent = null, Action onFinish = null)
        {
            // QiPao has its own path. Every other member maps to a prefab in the UI effects folder
            // named by name.ToString().
            string path = UIDynamicEffectName.QiPao == name
                ? PathUtils.QiPaoResourcePath
                : PathUtils.CombinePath(PathUtils.PrefabsUIEffectsResourcePath, name.ToString());
            return new Effect(path, null != parent ? parent : Singleton<UIModel>.Instance.UICanvasGo.transform, onFinish);
        }

        /// <summary>
        /// A handle not created by this manager fails the as-cast and is ignored.
        /// </summary>
        public void Destroy(IUIDynamicEffectController effect)
        {
            (effect as Effect)?.Destroy();
        }

        private class Effect : IUIDynamicEffectController
        {
            private readonly string _path;
            private readonly Transform _parent;
            private readonly Action _onFinish;
            private GameObject _go;

            public Effect(string path, Transform parent, Action onFinish)
            {
                _path = path;
                _parent = parent;
                _onFinish = onFinish;
            }

            public bool Active
            {
                get { return null != _go && _go.activeInHierarchy; }
            }

            public void Play(Action<GameObject> onPlay)
            {
                _go = RInstancePrefabLoader.Load(_path, true, _parent).InstanceAsset;
                // A failed load is only logged: onPlay still runs, receiving null, so callbacks
                // must check the object.
                if (null == _go)
                {
                    LogManager.LogError("无法加载UI动效", _path);
                }
                onPlay?.Invoke(_go);
                // No delayed destroy is scheduled when loading failed, so onFinish never fires in
                // that case.
                if (null != _go)
                {
                    ManagerMediator.TaskQueueManager.DelayAction(Destroy, ShowTimeInSeconds);
                }
            }

            public void Destroy()
            {
                // The null guard makes a second Destroy, whether manual or delayed, return without
                // calling onFinish again.
                if (null == _go)
                {
                    return;
                }
                _go.Destroy();
                _go = null;
                _onFinish?.Invoke();
            }
        }
    }
}
