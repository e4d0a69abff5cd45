// Stand-in plumbing of the Unity player (not Unity API): where the player keeps its data and finds the
// game's Resources folder, whether logs are echoed and whether the app was asked to quit. The Player sets these.
using System;
using System.IO;

namespace UnityEngine.StandIn
{
    public static class Host
    {
        static string s_DataFolder;
        static string s_ResourcesFolder;

        // Folder for PlayerPrefs, logs, archives (Application.persistentDataPath and friends live under it).
        public static string DataFolder
        {
            get { return s_DataFolder ?? (s_DataFolder = Path.GetFullPath(".player-data")); }
            set { s_DataFolder = value == null ? null : Path.GetFullPath(value); }
        }

        // The game's Unity Resources folder: src/Resources found above the running binaries.
        public static string ResourcesFolder
        {
            get
            {
                if (s_ResourcesFolder != null) return s_ResourcesFolder;
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    var candidate = Path.Combine(dir.FullName, "src", "Resources");
                    if (Directory.Exists(candidate)) return s_ResourcesFolder = candidate;
                }
                return s_ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
            }
            set { s_ResourcesFolder = value; }
        }

        // The application's bundle identifier (Application.identifier).
        public static string Identifier = "com.example.tableballnew";

        // Set by Application.Quit(); the frame loop ends the run after the current frame.
        public static bool QuitRequested;

        // Debug.* also writes "[Log] msg" etc. to Console.Out while this is true.
        public static bool EchoLogs = true;
    }
}
