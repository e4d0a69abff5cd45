// Stand-in for UnityEngine's Resources (Unity engine): loads from StandIn.Host.ResourcesFolder. A prefab is a layout
// file "<path>.prefab" (one line per GameObject: slash path below the root, optionally ": Component Component ...";
// a line "@[path] Component.field = target, ..." sets a serialized field to objects of the layout, a "." target being the root);
// .json/.bytes/.txt/.csv/.xml load as TextAsset; art (textures, sprites, materials, fonts, audio) is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Only these five extensions load as text here. Unity also imports .html, .htm, .yaml and
        /// .fnt files as TextAsset.
        /// </summary>
        static readonly string[] s_TextExtensions = { ".json", ".bytes", ".txt", ".csv", ".xml" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            // An untyped load finds only a prefab or a text file. An art asset at that path gives
            // null here, while Unity returns whatever asset is stored there.
            if (type == null || type == typeof(Object)) return (Object)LoadPrefab(path) ?? LoadText(path);
            if (type == typeof(GameObject)) return LoadPrefab(path);
            if (typeof(Component).IsAssignableFrom(type)) return LoadPrefab(path)?.GetComponent(type);
            if (typeof(TextAsset).IsAssignableFrom(type)) return LoadText(path);
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            // A placeholder is made whether or not any file exists at the path. Unity returns null
            // for a path with no asset.
            return Cached(type.FullName + ":" + path, () =>
            {
                var art = (Object)Activator.CreateInstance(type, true);
                art.name = Path.GetFileName(path);
                return art;
            });
        }

        static Object Cached(string key, Func<Object> make)
        {
            if (s_Cache.TryGetValue(key, out var hit) && hit != null) return hit;
            var made = make();
            if (made != null) s_Cache[key] = made;
            return made;
        }

        static string FileFor(string path, string ext)
        {
            var file = Path.Combine(Host.ResourcesFolder, path.TrimStart('/') + ext);
            return File.Exists(file) ? file : null;
        }

        static TextAsset LoadText(string path) => (TextAsset)Cached("text:" + path, () =>
        {
            foreach (var ext in s_TextExtensions)
            {
                var file = FileFor(path, ext);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            return null;
        });

        static GameObject LoadPrefab(string path) => (GameObject)Cached("prefab:" + path, () =>
        {
            var file = FileFor(path, ".prefab");
            return file == null ? null : BuildLayout(file, Path.GetFileName(path));
        });

        // The loaded prefab is an asset: outside the scene, its components do not wake until it is instantiated.
        static GameObject BuildLayout(string file, string rootName)
        {
            var root = new GameObject(rootName, true);
            var references = new List<string>();
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("@")) { references.Add(line.Substring(1)); continue; }
                int colon = line.IndexOf(':');
                var nodePath = (colon < 0 ? line : line.Substring(0, colon)).Trim().Trim('/');
                var node = root;
                foreach (var part in nodePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var child = node.m_Transform.Find(part.Trim());
                    if (child == null)
                    {
                        var go = new GameObject(part.Trim(), true);
                        go.m_Transform.m_Parent = node.m_Transform;
                        node.m_Transform.m_Children.Add(go.m_Transform);
                        child = go.m_Transform;
                    }
                    node = child.m_GameObject;
                }
                if (colon < 0) continue;
                foreach (var typeName in line.Substring(colon + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var type = FindComponentType(typeName);
                    if (type == null) Debug.LogError("Resources: unknown component type '" + typeName + "' in " + file);
                    else if (node.GetComponent(type) == null || node.GetComponent(type).GetType() != type) node.AddComponent(type);
                }
            }
            foreach (var line in references) SetReference(root, line, file);
            return root;
        }

        static GameObject Node(GameObject root, string path)
        {
            path = path.Trim().Trim('/');
            return path.Length == 0 || path == "." ? root : root.m_Transform.Find(path)?.m_GameObject;
        }

        static void SetReference(GameObject root, string line, string file)
        {
            int eq = line.IndexOf('=');
            var left = (eq < 0 ? line : line.Substring(0, eq)).Trim();
            int space = left.LastIndexOf(' ');
            var owner = Node(root, space < 0 ? "" : left.Substring(0, space));
            var member = left.Substring(space + 1).Split('.');
            var type = member.Length == 2 ? FindComponentType(member[0]) : null;
            var component = owner != null && type != null ? owner.GetComponent(type) : null;
            var field = type?.GetField(member[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ??
                        type?.BaseType?.GetField(member[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (eq < 0 || component == null || field == null)
            {
                Debug.LogError("Resources: bad reference line '@" + line + "' in " + file);
                return;
            }
            var ft = field.FieldType;
            var element = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : ft;
            var values = new List<object>();
            foreach (var target in line.Substring(eq + 1).Split(','))
            {
                var go = Node(root, target);
                values.Add(go == null ? null : element == typeof(GameObject) ? go : (object)go.GetComponent(element));
                if (values[values.Count - 1] == null) Debug.LogError("Resources: no " + element.Name + " at '" + target.Trim() + "' in " + file);
            }
            if (ft.IsArray)
            {
                var array = Array.CreateInstance(element, values.Count);
                for (int i = 0; i < values.Count; i++) array.SetValue(values[i], i);
                field.SetValue(component, array);
            }
            else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(ft);
                foreach (var v in values) list.Add(v);
                field.SetValue(component, list);
            }
            else field.SetValue(component, values[0]);
        }

        // A component type by full or simple name, from every loaded assembly.
        static Type FindComponentType(string name)
        {
            if (s_Types.TryGetValue(name, out var found)) return found;
            var matches = new List<Type>();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                {
                    if (t == null || t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) continue;
                    if (t.FullName == name) { matches.Clear(); matches.Add(t); goto done; }
                    if (t.Name == name) matches.Add(t);
                }
            }
            done:
            if (matches.Count > 1) Debug.LogWarning("Resources: component name '" + name + "' is ambiguous; using " + matches[0].FullName);
            return s_Types[name] = matches.Count > 0 ? matches[0] : null;
        }
    }
}
