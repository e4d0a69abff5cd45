// Stand-in plumbing of the Unity player loop (not Unity API): scene bookkeeping, message dispatch by name,
// the lifecycle (Awake/OnEnable/Start/Update/.../OnDestroy), coroutines, deferred Destroy and the frame loop
// that the Player and the tests drive (Step/Run), plus input feeding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_PendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        static double s_FixedTime;

        // ---------- frame loop ----------
        public static void Step()
        {
            // Game time advances by a fixed step per frame, not by measured real time as in Unity:
            // targetFrameRate 60 gives 1/60 s, and no rate set gives 1/30 s.
            float dt = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f;
            Time.Advance(dt);
            RunStarts();
            double fdt = Time.fixedDeltaTime > 0 ? Time.fixedDeltaTime : dt;
            for (int n = 0; s_FixedTime + fdt <= Time.s_Time + 1e-7; n++)
            {
                // After 10 FixedUpdate calls in one frame the fixed clock jumps to game time and
                // the rest are skipped; Unity instead limits this catch-up with
                // Time.maximumDeltaTime.
                if (n == 10) { s_FixedTime = Time.s_Time; break; }
                s_FixedTime += fdt;
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            ResumeCoroutines();
            Broadcast("LateUpdate");
            GUI.s_Labels.Clear();
            // OnGUI is sent once per frame; Unity calls it once per GUI event, such as layout and
            // repaint, so several times a frame.
            Broadcast("OnGUI");
            ProcessDestroys();
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds;
            do Step(); while (Time.s_UnscaledTime + 1e-6 < end && !Host.QuitRequested);
        }

        // What the immediate-mode GUI (OnGUI) drew in the last frame.
        public static IEnumerable<string> GUILabels => GUI.s_Labels;

        public static void SendApplicationQuit() => SendMessageToAll("OnApplicationQuit");

        public static void SendMessageToAll(string message, object arg = null)
        {
            foreach (var c in LiveComponents()) if (c.m_Awoken) Send(c, message, arg);
        }

        public static bool SendMessage(GameObject go, string message, object arg)
        {
            bool found = false;
            if (go == null) return false;
            foreach (var c in go.m_Components.ToArray()) if (!c.m_Destroyed) found |= Send(c, message, arg);
            return found;
        }

        public static IEnumerable<GameObject> SceneRoots => s_Roots.ToArray();

        // ---------- input feeding ----------
        public static void SetMouse(Vector3 position, bool pressed, int fingers = 1) => Input.Feed(position, pressed, fingers);
        public static void PressKey(KeyCode key) => Input.FeedKey(key);

        // ---------- scene bookkeeping ----------
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void Attach(Component c, GameObject go)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            s_Components.Add(c);
        }
        internal static bool IsAsset(GameObject go) => go.m_Transform.root.m_GameObject.m_Asset;
        internal static bool IsLive(GameObject go) => !ReferenceEquals(go, null) && !go.m_Destroyed && go.activeInHierarchy && !IsAsset(go);

        // Moves a transform under a new parent (null = scene root, or stays an asset root if it was in an asset).
        internal static void Link(Transform child, Transform parent)
        {
            var go = child.m_GameObject;
            bool asset = IsAsset(go);
            if (child.m_Parent == null) s_Roots.Remove(go); else child.m_Parent.m_Children.Remove(child);
            child.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(child);
            else { go.m_Asset = asset; if (!asset && !go.m_Destroyed) s_Roots.Add(go); }
        }

        // AddComponent<RectTransform>() on a plain GameObject swaps its Transform, as in Unity.
        internal static Transform ReplaceTransform(GameObject go, Type type)
        {
            var old = go.m_Transform;
            if (type.IsInstanceOfType(old)) return old;
            var t = (Transform)Activator.CreateInstance(type, true);
            t.CopyFrom(old);
            t.m_GameObject = go;
            go.m_Components[go.m_Components.IndexOf(old)] = t;
            s_Components.Add(t);
            t.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
            t.m_Children.AddRange(old.m_Children);
            foreach (var c in t.m_Children) c.m_Parent = t;
            go.m_Transform = t;
            old.m_Destroyed = true;
            t.m_Awoken = old.m_Awoken; t.m_EnableSent = old.m_EnableSent; t.m_Started = old.m_Started;
            return t;
        }

        internal static IEnumerable<Component> LiveComponents()
        {
            foreach (var c in s_Components.ToArray())
                if (!c.m_Destroyed && IsLive(c.m_GameObject)) yield return c;
        }

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = s_Roots.Count - 1; i >= 0; i--) stack.Push(s_Roots[i].m_Transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.m_GameObject.m_Destroyed || !t.m_GameObject.m_ActiveSelf) continue;
                yield return t.m_GameObject;
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
        }

        // ---------- lifecycle ----------
        // Brings a component's Awake/OnEnable/OnDisable state in line with its object (live = active in the scene).
        internal static void ApplyState(Component c)
        {
            var go = c.m_GameObject;
            if (c.m_Destroyed || go == null || go.m_Dying) return;
            bool live = IsLive(go);
            if (live && !c.m_Awoken)
            {
                c.m_Awoken = true;
                Send(c, "Awake");
                if (c.m_Destroyed) return;
                live = IsLive(go);
            }
            bool on = live && c.EnabledFlag;
            if (on && !c.m_EnableSent) { c.m_EnableSent = true; Send(c, "OnEnable"); }
            else if (!on && c.m_EnableSent) { c.m_EnableSent = false; Send(c, "OnDisable"); }
            if (!live && c is MonoBehaviour mb) StopCoroutines(mb, null);
        }

        // Re-applies the state of every component below go, parents first (after SetActive / reparenting).
        internal static void Refresh(GameObject go)
        {
            if (ReferenceEquals(go, null) || go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray()) ApplyState(c);
            foreach (var child in go.m_Transform.m_Children.ToArray()) Refresh(child.m_GameObject);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (var c in s_Components.ToArray())
                {
                    if (c.m_Started || !c.m_EnableSent || c.m_Destroyed) continue;
                    c.m_Started = any = true;
                    Send(c, "Start");
                }
                if (!any) break;
            }
        }

        static void Broadcast(string message)
        {
            foreach (var c in s_Components.ToArray())
                if (c.m_EnableSent && c.m_Started && !c.m_Destroyed && FindMessage(c.GetType(), message) != null)
                    Send(c, message);
        }

        // Finds a message method by name (public or private, most-derived declaration first). Messages that Unity
        // calls with an argument may declare it or not; the others must take no parameter.
        static MethodInfo FindMessage(Type type, string name)
        {
            if (s_Messages.TryGetValue((type, name), out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            int maxParams = name.StartsWith("OnApplication") && name != "OnApplicationQuit" || name.StartsWith("OnCollision") || name.StartsWith("OnTrigger") ? 1 : 0;
            for (var t = type; t != null && found == null && t != typeof(Component); t = t.BaseType)
                foreach (var m in t.GetMethods(flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= maxParams) { found = m; break; }
            return s_Messages[(type, name)] = found;
        }

        internal static bool Send(Component c, string message, object arg = null)
        {
            var m = FindMessage(c.GetType(), message);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) m.Invoke(c, null);
                else
                {
                    var pt = ps[0].ParameterType;
                    if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                    if (arg != null && !pt.IsInstanceOfType(arg)) return false;
                    m.Invoke(c, new[] { arg });
                }
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return true;
        }

        // ---------- destruction ----------
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            s_PendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var due = s_PendingDestroy.FindAll(p => p.Value <= Time.s_Time + 1e-6);
                if (due.Count == 0) break;
                s_PendingDestroy.RemoveAll(p => p.Value <= Time.s_Time + 1e-6);
                foreach (var p in due) DestroyNow(p.Key);
            }
            s_Components.RemoveAll(c => c.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed || obj.m_Dying) return;
            if (obj is GameObject go) { DestroyGameObject(go); return; }
            if (obj is Transform) { Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead."); return; }
            if (obj is Component c)
            {
                c.m_Dying = true;
                Retire(c, true);
                Retire(c, false);
                c.m_GameObject.m_Components.Remove(c);
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (var g in all) g.m_Dying = true;
            foreach (var g in all) foreach (var c in g.m_Components.ToArray()) Retire(c, true);
            foreach (var g in all) foreach (var c in g.m_Components.ToArray()) Retire(c, false);
            var t = go.m_Transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else s_Roots.Remove(go);
            foreach (var g in all)
            {
                g.m_Destroyed = true;
                foreach (var c in g.m_Components) c.m_Destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var child in go.m_Transform.m_Children.ToArray()) Collect(child.m_GameObject, all);
        }

        // First pass: OnDisable + stop coroutines; second pass: OnDestroy (only for components that were awoken).
        static void Retire(Component c, bool disable)
        {
            if (disable)
            {
                if (c.m_EnableSent) { c.m_EnableSent = false; Send(c, "OnDisable"); }
                if (c is MonoBehaviour mb) StopCoroutines(mb, null);
            }
            else if (c.m_Awoken) { c.m_Awoken = false; Send(c, "OnDestroy"); }
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour host, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: the routine is null"); return null; }
            if (!IsLive(host.m_GameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + host.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(host, routine);
            Advance(co);
            if (!co.m_Done) s_Coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour host, IEnumerator routine)
        {
            foreach (var co in s_Coroutines)
                if (ReferenceEquals(co.m_Host, host) && (routine == null || ReferenceEquals(co.m_Routine, routine))) co.m_Stopped = true;
        }

        // Runs the coroutine until its next wait: nested enumerators (incl. CustomYieldInstruction) run in place.
        static void Advance(Coroutine co)
        {
            while (true)
            {
                if (co.m_Stopped) { co.m_Done = true; return; }
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.m_Done = true; return; }
                if (co.m_Stopped) { co.m_Done = true; return; }
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                    continue;
                }
                var cur = top.Current;
                co.m_Wait = cur;
                switch (cur)
                {
                    case IEnumerator nested when !ReferenceEquals(nested, top):
                        co.m_Stack.Push(nested);
                        continue;
                    case WaitForSeconds w:
                        co.m_WaitUntil = Time.s_Time + w.m_Seconds;
                        return;
                    case Coroutine _:
                        return;
                    default:
                        co.m_WaitFrame = Time.frameCount + 1;
                        return;
                }
            }
        }

        static void ResumeCoroutines()
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Stopped || !IsLive(co.m_Host.m_GameObject)) { co.m_Done = true; continue; }
                bool ready;
                switch (co.m_Wait)
                {
                    case WaitForSeconds _: ready = Time.s_Time + 1e-6 >= co.m_WaitUntil; break;
                    case Coroutine other: ready = other.m_Done; break;
                    default: ready = Time.frameCount >= co.m_WaitFrame; break;
                }
                if (ready) Advance(co);
            }
            // A coroutine waiting for another one that finished this frame goes on in this frame, as in Unity.
            for (int pass = 0, more = 1; more > 0 && pass < 100; pass++)
            {
                more = 0;
                foreach (var co in s_Coroutines.ToArray())
                    if (!co.m_Done && !co.m_Stopped && co.m_Wait is Coroutine other && other.m_Done && IsLive(co.m_Host.m_GameObject))
                    {
                        Advance(co);
                        more++;
                    }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
    }
}
