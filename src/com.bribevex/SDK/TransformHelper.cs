/*
 * Static helpers for Transforms. TransformData snapshots a node's local position, rotation and
 * scale; Reset returns a node to identity under its parent; GetComponentsByNames collects
 * components of type T from nodes in a hierarchy whose names match a list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class TransformHelper
    {
        /// <summary>一个节点的局部位置、旋转与缩放</summary>
        public class TransformData
        {
            public Vector3 LocalPosition;
            public Quaternion LocalRotation;
            public Vector3 LocalScale;

            /// <summary>
            /// The values are struct copies taken at construction, so later changes to the
            /// Transform are not reflected in them.
            /// </summary>
            public TransformData(Transform transform)
            {
                LocalPosition = transform.localPosition;
                LocalRotation = transform.localRotation;
                LocalScale = transform.localScale;
            }
        }

        public static void Reset(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        /// <summary>找出root下名字以(或等于)names之一开头的节点上的组件</summary>
        public static IEnumerable<T> GetComponentsByNames<T>(Transform root, string[] names, bool includeRoot, bool isPrefix, bool includeInactive)
            where T : Component
        {
            var result = new List<T>();
            // GetComponentsInChildren includes root itself, which is why includeRoot is checked.
            // Results come in the order Unity returns them.
            foreach (var transform in root.GetComponentsInChildren<Transform>(includeInactive))
            {
                if (transform == root && !includeRoot)
                {
                    continue;
                }
                // A node is matched at most once, because the first matching name breaks out of
                // the loop, so overlapping names never add the same component twice. For example,
                // names {"Btn"} with isPrefix matches both "Btn_Ok" and "Btn", while exact
                // matching keeps only "Btn".
                foreach (var name in names)
                {
                    if (isPrefix ? transform.name.StartsWith(name) : transform.name == name)
                    {
                        // GetComponent gives only the first T on the node. A node whose name
                        // matches but which has no T adds nothing.
                        var component = transform.GetComponent<T>();
                        if (component != null)
                        {
                            result.Add(component);
                        }
                        break;
                    }
                }
            }
            // Always returns a List, which is empty when nothing matches.
            return result;
        }
    }
}
