/*
 * Generic loader for one asset type. Load creates a TLoader, stores the callback and starts the
 * base load. OnLoaded casts the result to TAsset and passes it to the callback. Subclasses pass
 * themselves as TLoader, so Load returns the concrete loader type.
 */
using System;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 加载一个TAsset类型的资源(贴图、字体、图片...), TLoader是具体的加载器类型
    /// </summary>
    public class RSimpleResourceLoader<TLoader, TAsset> : AbstractResourceLoader
        where TLoader : RSimpleResourceLoader<TLoader, TAsset>, new()
        where TAsset : UnityEngine.Object
    {
        private Action<bool, TAsset> _onLoaded;

        public TAsset Asset { get; private set; }

        protected override Type AssetType
        {
            get { return typeof(TAsset); }
        }

        public static TLoader Load(string path, Action<bool, TAsset> onLoaded, bool isSync = true)
        {
            TLoader loader = new TLoader();
            // The upcast lets the code reach the private _onLoaded, which C# does not allow
            // through a variable typed as the TLoader parameter.
            RSimpleResourceLoader<TLoader, TAsset> simpleLoader = loader;
            simpleLoader._onLoaded = onLoaded;
            simpleLoader.Start(path, isSync);
            return loader;
        }

        protected override void OnLoaded(UnityEngine.Object asset)
        {
            // The as-cast gives null if the loaded object is some other type.
            Asset = asset as TAsset;
            _onLoaded?.Invoke(IsSuccess, Asset);
        }

        protected override void OnRelease()
        {
            // Only the reference is dropped; this method does not unload the asset itself.
            Asset = null;
        }
    }
}
