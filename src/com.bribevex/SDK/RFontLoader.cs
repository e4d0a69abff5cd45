/*
 * Caches one font loader per path. A loader that succeeded is reused and its callback fires at
 * once; otherwise a new load replaces the cache entry. ReleaseAllFonts releases every cached
 * loader, whatever transform is passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 字体加载器: 字体按路径共用(广播等反复测量文字宽度), 加载过的留在缓存里
    /// </summary>
    public class RFontLoader : RSimpleResourceLoader<RFontLoader, Font>
    {
        private static readonly Dictionary<string, RFontLoader> s_Loaded = new Dictionary<string, RFontLoader>();

        public new static RFontLoader Load(string path, Action<bool, Font> onLoaded, bool isSync = true)
        {
            // A load that failed earlier is retried, because only loaders with IsSuccess are
            // reused.
            if (s_Loaded.TryGetValue(path, out RFontLoader loader) && loader.IsSuccess)
            {
                onLoaded?.Invoke(true, loader.Asset);
                return loader;
            }
            // With isSync false, the entry is stored before loading finishes, so a second call
            // during the wait starts another load.
            return s_Loaded[path] = RSimpleResourceLoader<RFontLoader, Font>.Load(path, onLoaded, isSync);
        }

        /// <summary>释放界面用到的字体: 字体不归某个节点所有, 释放缓存里的全部字体, 下次使用时重新加载</summary>
        public static void ReleaseAllFonts(Transform transform)
        {
            foreach (RFontLoader loader in s_Loaded.Values)
            {
                // OnRelease only clears the asset reference, and the cache is emptied afterwards.
                loader.OnRelease();
            }
            s_Loaded.Clear();
        }
    }
}
