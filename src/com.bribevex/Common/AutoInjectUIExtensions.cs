/*
 * Adds an extension-method form of AutoInjectUI.TouchAutoInjectUI<T> so it can be called directly
 * on a GameObject.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public static class AutoInjectUIExtensions
    {
        /// <summary>go.TouchAutoInjectUI&lt;T&gt;(): 见AutoInjectUI.TouchAutoInjectUI</summary>
        public static T TouchAutoInjectUI<T>(this GameObject go) where T : AutoInjectUI
        {
            return AutoInjectUI.TouchAutoInjectUI<T>(go);
        }
    }
}
