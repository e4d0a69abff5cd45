/*
 * Extension helpers over Unity's GameObject and Transform calls. Several of them do nothing when
 * the object is null or already in the wanted state; the others pass straight to
 * UnityEngine.Object.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    // GameObject/Transform 的辅助方法, 静态调用和扩展调用均可
    public static class GameObjectHelper
    {
        // 只在状态不同时才改变激活状态
        public static void SetActiveSilent(this GameObject go, bool active)
        {
            // This compares activeSelf, not activeInHierarchy, so an object whose parent is
            // inactive still counts as active here.
            if (go != null && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        // 取已有组件, 没有则添加
        public static T TouchComponent<T>(this GameObject go) where T : Component
        {
            var component = go.GetComponent<T>();
            // Unity's overloaded != is used rather than ??, because ?? would not treat a destroyed
            // component as null.
            return component != null ? component : go.AddComponent<T>();
        }

        public static Component TouchComponent(this GameObject go, Type type)
        {
            var component = go.GetComponent(type);
            return component != null ? component : go.AddComponent(type);
        }

        public static GameObject Instantiate(this GameObject original, Transform parent)
        {
            // The copy keeps the original's local position, rotation and scale under the new
            // parent.
            return UnityEngine.Object.Instantiate(original, parent);
        }

        public static GameObject Instantiate(this GameObject original, Vector3 position, Quaternion rotation)
        {
            return UnityEngine.Object.Instantiate(original, position, rotation);
        }

        public static void Destroy(this GameObject go)
        {
            if (go != null)
            {
                // Object.Destroy takes effect at the end of the frame, so the object can still be
                // found until then.
                UnityEngine.Object.Destroy(go);
            }
        }

        /// <summary>
        /// Unlike Destroy, this is not an extension method, so it must be called as
        /// GameObjectHelper.DestroyImmediate(go).
        /// </summary>
        public static void DestroyImmediate(GameObject go)
        {
            if (go != null)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        // 设置自身及所有子节点的层
        public static void SetLayer(this GameObject go, int layer)
        {
            if (go == null)
            {
                return;
            }
            go.layer = layer;
            // Enumerating a Transform yields only its direct children; the recursive call reaches
            // every depth.
            foreach (Transform child in go.transform)
            {
                child.gameObject.SetLayer(layer);
            }
        }

        // 只在父节点不同时才改父节点, 保持本地坐标/旋转/缩放
        public static void SetParentSilent(this Transform transform, Transform parent)
        {
            if (transform != null && transform.parent != parent)
            {
                // Passing false keeps the local values, so the world pose changes to follow the
                // new parent.
                transform.SetParent(parent, false);
            }
        }
    }
}
