/*
 * Gives the GameObject its own sorting Canvas that draws just above the nearest Canvas among its
 * ancestors, each time AutoSet is called.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 让特效节点显示在所在界面之上: 特效的Canvas用界面Canvas的层级, 次序高一位
    /// </summary>
    public class SetOrderInLayerComponent : MonoBehaviour
    {
        public void AutoSet()
        {
            // The search starts at the parent, so a Canvas already on this object (for example one
            // added by an earlier call) is never taken as the root. Passing true also finds a
            // Canvas on inactive parents.
            Canvas root = null != transform.parent ? transform.parent.GetComponentInParent<Canvas>(true) : null;
            // Without an ancestor Canvas, the object is left unchanged.
            if (null == root)
            {
                return;
            }
            Canvas canvas = gameObject.TouchComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingLayerName = root.sortingLayerName;
            canvas.sortingOrder = root.sortingOrder + 1;
        }
    }
}
