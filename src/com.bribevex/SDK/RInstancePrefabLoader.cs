/*
 * Loads a GameObject prefab through the base loader, instantiates it under the given parent once
 * loaded, and keeps the copy as InstanceAsset. Releasing destroys that copy. The callback receives
 * the prefab, not the instance.
 */
using System;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载预制体并在父节点下实例化; 释放时销毁实例
    /// </summary>
    public class RInstancePrefabLoader : AbstractResourceLoader
    {
        private Transform _parent;
        private Action<bool, UnityEngine.Object> _onLoaded;

        public GameObject InstanceAsset { get; private set; }

        protected override Type AssetType
        {
            get { return typeof(GameObject); }
        }

        /// <param name="onLoaded">(是否成功, 加载到的预制体)</param>
        public static RInstancePrefabLoader Load(string path, bool isSync, Transform parent, Action<bool, UnityEngine.Object> onLoaded = null)
        {
            // The parent and callback are set before Start, because a sync load runs OnLoaded
            // inside Start.
            var loader = new RInstancePrefabLoader { _parent = parent, _onLoaded = onLoaded };
            loader.Start(path, isSync);
            return loader;
        }

        protected override void OnLoaded(UnityEngine.Object asset)
        {
            if (asset is GameObject prefab)
            {
                InstanceAsset = UnityEngine.Object.Instantiate(prefab, _parent);
                // The copy takes the prefab's name, which removes the "(Clone)" suffix Unity adds.
                InstanceAsset.name = prefab.name;
            }
            // The callback also fires on failure, with false and a null asset; InstanceAsset then
            // stays null.
            _onLoaded?.Invoke(IsSuccess, asset);
        }

        protected override void OnRelease()
        {
            GameObjectHelper.DestroyImmediate(InstanceAsset);
            InstanceAsset = null;
        }
    }
}
