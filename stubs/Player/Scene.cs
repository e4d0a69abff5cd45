// Stand-in for the Unity player's start scene (not Unity API): builds the objects the game's scene file would hold,
// finds objects by scene path and prints the active UI / 3-D table like a renderer would show them.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Player
{
    public static class Scene
    {
        public const string TableName = "Game3D";

        // Components a Game3DControl field's object carries in the scene (the code gets them with GetComponent).
        static readonly Dictionary<string, string> FieldComponents = new Dictionary<string, string>
        {
            { "destParticalObject", "UnityEngine.ParticleSystem" },
            { "bombParticalObject", "UnityEngine.ParticleSystem" },
            { "particalRed", "UnityEngine.ParticleSystem" },
            { "particalStar", "UnityEngine.ParticleSystem" },
            { "BGobiect", "UnityEngine.Renderer" },
        };

        // The game's types, looked up by name so that the Player needs no change when they come into the build.
        public static Type GameType(string name)
        {
            Assembly.Load("Game");
            return Type.GetType(name + ", Game");
        }

        public static void BuildStartScene()
        {
            var camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();

            var uiRoot = new GameObject("UIRoot");
            uiRoot.tag = "UIRoot";
            uiRoot.AddComponent<Canvas>();

            BuildTable();

            var gameRootType = GameType("com.bribevex.Context.Game.GameRoot");
            var gameRoot = new GameObject("GameRoot");
            if (gameRootType != null) gameRoot.AddComponent(gameRootType);
        }

        // The 3-D table: Game3DControl with one child object per serialized field, filled in before it wakes.
        static void BuildTable()
        {
            var table = new GameObject(TableName);
            var controlType = GameType("Game3DControl");
            if (controlType == null) return;
            table.SetActive(false);
            var control = table.AddComponent(controlType);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var field in controlType.GetFields(flags))
            {
                // Fields marked [NonSerialized] get an object here as well, unlike Unity, which
                // never serializes them even when they are public.
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                var type = field.FieldType;
                if (!serialized || field.IsInitOnly) continue;
                // Only GameObject and Component fields are filled. Unity also restores serialized
                // numbers, strings and lists, which keep their defaults in this stub.
                if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) continue;
                var child = new GameObject(field.Name);
                child.transform.parent = table.transform;
                if (FieldComponents.TryGetValue(field.Name, out var extra))
                {
                    var extraType = typeof(GameObject).Assembly.GetType(extra);
                    if (extraType != null && !extraType.IsAbstract) child.AddComponent(extraType);
                }
                object value = child;
                if (type == typeof(Transform)) value = child.transform;
                else if (type != typeof(GameObject)) value = child.GetComponent(type) ?? child.AddComponent(type);
                field.SetValue(control, value);
            }
            table.SetActive(true);
        }

        // Depth-first, in scene order; inactive objects and everything below them are skipped.
        public static IEnumerable<KeyValuePair<string, GameObject>> ActiveObjects()
        {
            foreach (var root in Engine.SceneRoots.ToList())
                foreach (var pair in Walk(root, root.name))
                    yield return pair;
        }

        static IEnumerable<KeyValuePair<string, GameObject>> Walk(GameObject go, string path)
        {
            if (go == null || !go.activeSelf) yield break;
            yield return new KeyValuePair<string, GameObject>(path, go);
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var child = t.GetChild(i).gameObject;
                foreach (var pair in Walk(child, path + "/" + child.name))
                    yield return pair;
            }
        }

        // "Type.Field=value": a field or property of a game type, static or on the type's Singleton<T>.Instance.
        public static void SetField(string assignment)
        {
            int dot = assignment.IndexOf('.'), eq = assignment.IndexOf('=');
            var typeName = dot > 0 && eq > dot ? assignment.Substring(0, dot) : null;
            var type = typeName == null ? null : GameType(typeName) ?? Assembly.Load("Game").GetTypes().FirstOrDefault(t => t.Name == typeName);
            var name = type == null ? null : assignment.Substring(dot + 1, eq - dot - 1);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            var field = type?.GetField(name, flags);
            var property = field == null ? type?.GetProperty(name, flags) : null;
            if (field == null && property == null) throw new ArgumentException("--set: no such field: " + assignment);
            var memberType = field?.FieldType ?? property.PropertyType;
            var value = Convert.ChangeType(assignment.Substring(eq + 1), memberType, CultureInfo.InvariantCulture);
            var isStatic = field?.IsStatic ?? property.GetGetMethod(true).IsStatic;
            var target = isStatic ? null : type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null);
            if (field != null) field.SetValue(target, value); else property.SetValue(target, value);
        }

        // `path` is a whole scene path or its last segments; "path#n" takes the n-th match (1-based) instead of the first.
        public static GameObject Find(string path)
        {
            int n = 1, hash = path.LastIndexOf('#');
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n)) path = path.Substring(0, hash);
            foreach (var pair in ActiveObjects())
                if ((pair.Key == path || pair.Key.EndsWith("/" + path, StringComparison.Ordinal)) && --n == 0)
                    return pair.Value;
            return null;
        }

        // The renderer: UIRoot, the 3-D table and any other root holding a Canvas, one active object per line.
        public static void Print(TextWriter output)
        {
            foreach (var root in Engine.SceneRoots.ToList())
            {
                if (root == null || !root.activeSelf) continue;
                if (root.name == "UIRoot" || root.name == TableName || root.GetComponentInChildren<Canvas>(true) != null)
                    PrintTree(output, root, 0);
            }
            foreach (var label in Engine.GUILabels) output.WriteLine("[GUI] " + label.Replace("\n", "\\n"));
        }

        static void PrintTree(TextWriter output, GameObject go, int depth)
        {
            if (go == null || !go.activeSelf) return;
            output.WriteLine(new string(' ', depth * 2) + go.name + Shows(go));
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++)
                PrintTree(output, t.GetChild(i).gameObject, depth + 1);
        }

        // What an object shows: the text of every enabled text component (UI Text, InputField, TMPro, the
        // project's own text components: any public string `text` property) and an Image's sprite.
        static string Shows(GameObject go)
        {
            var shown = "";
            foreach (var c in go.GetComponents<Component>())
            {
                if (c == null || (c is Behaviour b && !b.enabled)) continue;
                var prop = c.GetType().GetProperty("text", BindingFlags.Instance | BindingFlags.Public);
                if (prop != null && prop.PropertyType == typeof(string) && prop.GetIndexParameters().Length == 0)
                {
                    string text;
                    try { text = prop.GetValue(c) as string ?? ""; }
                    catch (TargetInvocationException) { text = "?"; }
                    shown += " \"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"";
                }
                if (c is Image image && image.sprite != null)
                    shown += " [" + image.sprite.name + "]";
            }
            return shown;
        }
    }
}
