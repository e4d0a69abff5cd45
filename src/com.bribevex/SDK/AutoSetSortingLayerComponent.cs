/*
 * Copies the sorting layer of the nearest Canvas above this object onto every Canvas in its own
 * hierarchy, inactive ones included.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 让界面里自带的Canvas跟随界面所在Canvas的层级
    /// </summary>
    public class AutoSetSortingLayerComponent : MonoBehaviour
    {
        public void AutoReset()
        {
            // The search starts at the parent, so a Canvas on this object is a target, not the
            // source. With no parent or no Canvas above, nothing changes.
            Canvas root = null != transform.parent ? transform.parent.GetComponentInParent<Canvas>(true) : null;
            if (null == root)
            {
                return;
            }
            foreach (Canvas canvas in GetComponentsInChildren<Canvas>(true))
            {
                canvas.sortingLayerName = root.sortingLayerName;
            }
        }
    }
}
