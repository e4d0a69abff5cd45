/*
 * Base for loaders that read from Resources. A subclass calls Start with a path, and Finish loads
 * the asset either at once or one frame later through a static coroutine. Finish sets IsSuccess
 * and IsDone, then hands the asset to the subclass's OnLoaded. Callers can poll IsDone or yield
 * WaitForCompleteAsync, and Release lets the subclass drop what it loaded.
 */
using System;
using System.Collections;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 资源加载器: 从Resources同步加载, 或下一帧异步加载; 路径可带扩展名(Resources路径不带)
    /// </summary>
    public abstract class AbstractResourceLoader
    {
        public bool IsDone { get; private set; }
        public bool IsSuccess { get; private set; }

        /// <summary>要加载的资源类型</summary>
        protected abstract Type AssetType { get; }

        /// <summary>加载结束(asset为null即失败)</summary>
        protected abstract void OnLoaded(UnityEngine.Object asset);

        /// <summary>释放加载得到的资源</summary>
        protected abstract void OnRelease();

        protected void Start(string path, bool isSync)
        {
            if (isSync)
            {
                Finish(path);
            }
            else
            {
                ContextEntranceUtils.StaticStartCoroutine(FinishAsync(path));
            }
        }

        private IEnumerator FinishAsync(string path)
        {
            // Waiting one frame means an async load never calls back before Start has returned.
            yield return null;
            Finish(path);
        }

        private void Finish(string path)
        {
            // The extension is stripped because Resources paths have none: "UI/Icon.png" becomes
            // "UI/Icon". A null or empty path counts as a failure without calling Resources.
            UnityEngine.Object asset = string.IsNullOrEmpty(path) ? null : Resources.Load(System.IO.Path.ChangeExtension(path, null), AssetType);
            IsSuccess = null != asset;
            // IsDone is set before OnLoaded, so callbacks already see the loader as finished.
            IsDone = true;
            OnLoaded(asset);
        }

        public IEnumerator WaitForCompleteAsync()
        {
            while (!IsDone)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Takes the loader by ref so the caller's variable is cleared. A null loader is ignored,
        /// so releasing twice does nothing the second time.
        /// </summary>
        public static void Release<T>(ref T loader) where T : AbstractResourceLoader
        {
            if (null == loader)
            {
                return;
            }
            loader.OnRelease();
            loader = null;
        }
    }
}
