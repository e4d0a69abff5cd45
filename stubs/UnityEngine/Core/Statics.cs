// Stand-in for UnityEngine's Time, Screen, SleepTimeout, Input and KeyCode (Unity engine). Time runs in game time
// advanced by StandIn.Engine.Step; input state is fed by the Player through StandIn.Engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_UnscaledTime;
        static float s_TimeScale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)s_Time;
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get => s_TimeScale; set => s_TimeScale = value < 0 ? 0 : value; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * s_TimeScale;
            s_UnscaledTime += dt;
            s_Time += deltaTime;
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Input
    {
        static bool s_Mouse, s_MouseDown, s_MouseUp;
        static int s_Fingers = 1;
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        // A touch that ends this frame still counts (its phase is Ended), as on a device.
        public static int touchCount => s_Mouse || s_MouseUp ? s_Fingers : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_MouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_MouseUp;
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);

        internal static void Feed(Vector3 position, bool pressed, int fingers)
        {
            mousePosition = position;
            s_Fingers = fingers;
            if (pressed && !s_Mouse) s_MouseDown = true;
            if (!pressed && s_Mouse) s_MouseUp = true;
            s_Mouse = pressed;
        }

        internal static void FeedKey(KeyCode key) { s_Down.Add(key); }

        // End of frame: one-frame flags end.
        internal static void EndFrame()
        {
            s_MouseDown = s_MouseUp = false;
            s_Down.Clear();
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }
}

namespace UnityEngine
{
    // Unity's immediate-mode GUI, drawn by the engine's OnGUI pass: the labels of the last frame, for the renderer.
    public static class GUI
    {
        internal static readonly System.Collections.Generic.List<string> s_Labels = new System.Collections.Generic.List<string>();

        public static void Label(Rect position, string text) => s_Labels.Add(text);
    }
}
