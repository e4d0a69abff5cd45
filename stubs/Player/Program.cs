// Stand-in for the Unity player (not Unity API): builds the start scene, runs frames in game time and reads typed
// commands (wait, click, type, drag, tap, contact, key, animevent, pause, resume, open, messagebox, screen, quit) that stand in for time, touch, physics, keys and the renderer.
using System;
using System.Globalization;
using System.IO;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return Run(args, Console.In, Console.Out);
        }

        // The whole run: `[--data DIR] [--set Type.Field=value ...] [command file]`; commands come from the file or else
        // from `input`. `--set` is the inspector: it sets a field of a game type (static, or of its Singleton instance)
        // before the scene starts, e.g. `--set BallModel.IsAllNotHave=false`.
        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            string commandFile = null;
            Host.DataFolder = ".player-data";
            var sets = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) Host.DataFolder = args[++i];
                else if (args[i] == "--set" && i + 1 < args.Length) sets.Add(args[++i]);
                else commandFile = args[i];
            }
            Directory.CreateDirectory(Host.DataFolder);
            Host.EchoLogs = true;
            foreach (var set in sets) Scene.SetField(set);

            TextReader commands = commandFile != null ? new StreamReader(commandFile) : input;
            try
            {
                Scene.BuildStartScene();
                Engine.Step();
                // as on a phone, the app that has started gets the focus and comes out of pause
                Engine.SendMessageToAll("OnApplicationFocus", true);
                Engine.SendMessageToAll("OnApplicationPause", false);
                string line;
                while (!Host.QuitRequested && (line = commands.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    if (!Execute(line, output)) break;
                }
                if (Host.QuitRequested) output.WriteLine("quit");
                Engine.SendApplicationQuit();
            }
            finally
            {
                if (commandFile != null) commands.Dispose();
                output.Flush();
            }
            return 0;
        }

        // One command; false ends the run.
        static bool Execute(string line, TextWriter output)
        {
            var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var rest = line.Substring(parts[0].Length).Trim();
            switch (parts[0].ToLowerInvariant())
            {
                case "quit":
                    return false;
                case "wait":
                    if (parts.Length == 2 && TryFloat(parts[1], out var seconds))
                    {
                        Engine.Run(seconds);
                        return true;
                    }
                    break;
                case "click":
                    if (rest.Length > 0)
                    {
                        Click(rest, output);
                        return true;
                    }
                    break;
                case "drag":
                    if (parts.Length == 5 && TryFloat(parts[1], out var x1) && TryFloat(parts[2], out var y1)
                        && TryFloat(parts[3], out var x2) && TryFloat(parts[4], out var y2))
                    {
                        Drag(new Vector3(x1, y1, 0f), new Vector3(x2, y2, 0f));
                        return true;
                    }
                    break;
                case "type":
                    if (rest.Length > 0)
                    {
                        int space = rest.IndexOf(' ');
                        var field = Scene.Find(space < 0 ? rest : rest.Substring(0, space))?.GetComponent<InputField>();
                        if (field == null) output.WriteLine("no such input field: " + rest);
                        else field.text = space < 0 ? "" : rest.Substring(space + 1);
                        Engine.Step();
                        return true;
                    }
                    break;
                case "open":
                    if (parts.Length == 2 && Enum.TryParse(parts[1], out UIDefine.Name uiName))
                    {
                        Guard(() => Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = uiName }));
                        Engine.Step();
                        return true;
                    }
                    break;
                case "messagebox":
                    if (parts.Length == 2 && Enum.TryParse(parts[1], out MessageBoxDictType box))
                    {
                        Guard(() => Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(new OpenMessageBoxCommand.CommandParam(box)));
                        Engine.Step();
                        return true;
                    }
                    break;
                case "animevent":
                    if (parts.Length == 3)
                    {
                        var target = Scene.Find(parts[1]);
                        if (target == null) output.WriteLine("no such object: " + parts[1]);
                        else Engine.SendMessage(target, parts[2], null);
                        Engine.Step();
                        return true;
                    }
                    break;
                case "pause":
                case "resume":
                    if (parts.Length == 1)
                    {
                        bool pause = parts[0] == "pause";
                        Engine.SendMessageToAll("OnApplicationPause", pause);
                        Engine.SendMessageToAll("OnApplicationFocus", !pause);
                        Engine.Step();
                        return true;
                    }
                    break;
                case "tap":
                    if (parts.Length == 2 && int.TryParse(parts[1], out var fingers) && fingers > 0)
                    {
                        Tap(fingers);
                        return true;
                    }
                    break;
                case "contact":
                    if (parts.Length == 3)
                    {
                        Contact(parts[1], parts[2], output);
                        return true;
                    }
                    break;
                case "key":
                    if (parts.Length == 2 && Enum.TryParse(parts[1], true, out KeyCode key) && !IsNumber(parts[1]))
                    {
                        Engine.PressKey(key);
                        Engine.Step();
                        return true;
                    }
                    break;
                case "screen":
                    if (parts.Length == 1)
                    {
                        Scene.Print(output);
                        return true;
                    }
                    break;
            }
            output.WriteLine("unknown command: " + line);
            return true;
        }

        // A tap: pointer down, up and click to the object's handlers, then its Button's onClick; then one frame. A tap that
        // the raycast would not hit reaches nothing.
        static void Click(string path, TextWriter output)
        {
            var go = Scene.Find(path);
            if (go == null)
            {
                output.WriteLine("no such object: " + path);
                return;
            }
            if (!RaycastHits(go))
            {
                output.WriteLine("nothing took the tap: " + path);
                Engine.Step();
                return;
            }
            var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
            var data = new PointerEventData
            {
                pointerId = -1, position = centre, pressPosition = centre, clickCount = 1,
                eligibleForClick = true, pointerPress = go, pointerEnter = go
            };
            Deliver<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Deliver<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            Deliver<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            var button = go.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable && go.activeInHierarchy)
                Guard(() => button.onClick.Invoke());
            Engine.Step();
        }

        // Unity's event system gives a tap only to what its raycast hits: not an object whose Graphics all have
        // raycastTarget off, nor one under an enabled CanvasGroup whose blocksRaycasts is off.
        static bool RaycastHits(GameObject go)
        {
            var graphics = go.GetComponents<Graphic>();
            if (graphics.Length > 0 && Array.TrueForAll(graphics, g => !g.raycastTarget)) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts) return false;
            }
            return true;
        }

        static void Deliver<T>(GameObject go, Action<T> send) where T : class
        {
            foreach (var c in go.GetComponents<Component>())
            {
                if (c == null || (c is Behaviour b && !b.enabled) || !go.activeInHierarchy) continue;
                if (c is T handler) Guard(() => send(handler));
            }
        }

        // A handler's exception is logged and the run goes on, as in Unity.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // A finger drag in screen pixels: press for a frame, move over five frames, release for a frame.
        static void Drag(Vector3 from, Vector3 to)
        {
            const int steps = 5;
            Engine.SetMouse(from, true);
            Engine.Step();
            for (int i = 1; i <= steps; i++)
            {
                float t = (float)i / steps;
                Engine.SetMouse(new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, 0f), true);
                Engine.Step();
            }
            Engine.SetMouse(to, false);
            Engine.Step();
        }

        // A tap of `fingers` fingers at the screen centre: touch for a frame, lift for a frame.
        static void Tap(int fingers)
        {
            var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            Engine.SetMouse(centre, true, fingers);
            Engine.Step();
            Engine.SetMouse(centre, false, fingers);
            Engine.Step();
        }

        // The physics engine reporting a touch: OnCollisionEnter on both objects, each naming the other.
        static void Contact(string pathA, string pathB, TextWriter output)
        {
            var a = Scene.Find(pathA);
            var b = Scene.Find(pathB);
            if (a == null) output.WriteLine("no such object: " + pathA);
            if (b == null) output.WriteLine("no such object: " + pathB);
            if (a == null || b == null) return;
            Engine.SendMessage(a, "OnCollisionEnter", new Collision(b));
            Engine.SendMessage(b, "OnCollisionEnter", new Collision(a));
            Engine.Step();
        }

        static bool TryFloat(string s, out float value)
        {
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        static bool IsNumber(string s)
        {
            return int.TryParse(s, out _);
        }
    }
}
