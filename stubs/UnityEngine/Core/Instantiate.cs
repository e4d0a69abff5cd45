// Stand-in for the cloning behind UnityEngine.Object.Instantiate (Unity engine): copies a GameObject hierarchy with
// its components, remapping references that point into the copied hierarchy; other objects get a shallow copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using UnityEngine.StandIn;

namespace UnityEngine
{
    internal static class Cloner
    {
        sealed class RefEq : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
        }

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position = null, Quaternion? rotation = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null)
            {
                var copy = original is Material mat ? new Material(mat) : original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(new RefEq());
            var root = CloneTree(srcGo, map);
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map, 0);
            root.name = srcGo.name + "(Clone)";

            if (parent != null)
            {
                Engine.Link(root.m_Transform, parent);
                // With a parent and worldPositionStays, only the world position and rotation are
                // restored here, and the clone keeps the original's local scale. Unity's
                // Instantiate also keeps the world scale, as SetParent with worldPositionStays
                // does.
                if (worldPositionStays) { root.m_Transform.position = srcGo.m_Transform.position; root.m_Transform.rotation = srcGo.m_Transform.rotation; }
            }
            else { root.m_Asset = false; Engine.AddRoot(root); }
            if (position.HasValue) root.m_Transform.position = position.Value;
            if (rotation.HasValue) root.m_Transform.rotation = rotation.Value;

            Engine.Refresh(root);
            return (Object)map[original];
        }

        // Builds the copy outside the scene (an asset root) so that nothing wakes before the fields are copied.
        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            if (src.m_Transform.GetType() != typeof(Transform)) Engine.ReplaceTransform(go, src.m_Transform.GetType());
            go.m_Transform.CopyFrom(src.m_Transform);
            map[src.m_Transform] = go.m_Transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                Engine.Attach(nc, go);
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
            }
            foreach (var child in src.m_Transform.m_Children)
            {
                var cc = CloneTree(child.m_GameObject, map);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        static bool IsEngineBase(Type t) => t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);

        // Copies the instance fields declared from `type` down to the engine base classes, public and private.
        // As Unity's serializer does, references to objects of types that are not serializable (delegates, events,
        // dictionaries, services...) and [NonSerialized] fields are not copied: the clone keeps its constructor's value.
        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                {
                    if (f.IsNotSerialized) continue;
                    var v = f.GetValue(src);
                    if (v == null || Copyable(v.GetType())) f.SetValue(dst, CopyValue(v, map, depth));
                }
        }

        // As Unity's serializer does for a new script component: serialized string, list, array and [Serializable] class
        // fields (public or [SerializeField], not [NonSerialized]) of the game's own types are never null.
        internal static void ApplySerializedDefaults(object o, Type type, int depth = 0)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && !IsEngineBase(t) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(o) != null) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (depth < 4 && !ft.IsAbstract && IsSerializableClass(ft) && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        var v = Activator.CreateInstance(ft);
                        ApplySerializedDefaults(v, ft, depth + 1);
                        f.SetValue(o, v);
                    }
                }
        }

        static bool Copyable(Type type) => type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) ||
            type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) || IsSerializableClass(type);

        static bool IsSerializableClass(Type type) =>
            type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !(type.Namespace ?? "").StartsWith("System");

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            // A null string, array, list or serializable-class value stays null in the clone here.
            // Unity's serializer gives the copy an empty or default-constructed value instead.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var type = v.GetType();
            if (type.IsValueType || v is string) return v;
            // One plain serializable object reached through two fields stays one shared object in
            // the clone. Unity's serializer, without [SerializeReference], copies each field
            // separately, so the clone gets two distinct objects.
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var arr = (Array)a.Clone();
                map[v] = arr;
                if (!type.GetElementType().IsValueType)
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                map[v] = list;
                foreach (var e in (IList)v) list.Add(CopyValue(e, map, depth + 1));
                return list;
            }
            // Nested values deeper than eight levels are shared with the original rather than
            // copied. Unity's serializer instead enforces its own depth limit of ten levels.
            if (depth < 8 && IsSerializableClass(type))
            {
                object copy;
                try { copy = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { copy = FormatterServices.GetUninitializedObject(type); }
                map[v] = copy;
                CopyFields(v, copy, type, map, depth + 1);
                return copy;
            }
            return v;
        }
    }
}
