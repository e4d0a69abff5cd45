// Stand-in for UnityEngine's Application (Unity engine): data folders under Host.DataFolder, identifier, frame rate, quit, log event.
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string persistentDataPath => Folder("persistent");
        public static string temporaryCachePath => Folder("cache");
        public static string dataPath => Folder("data");
        public static string streamingAssetsPath => Folder("streaming");
        public static string identifier => Host.Identifier;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => true; // the Player stands in for the game's phone player
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Quit only sets a flag here, while Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }

        /// <summary>
        /// OpenURL only logs the address here, where Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        static string Folder(string name)
        {
            var path = Path.Combine(Host.DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
