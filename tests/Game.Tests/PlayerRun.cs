using System;
using System.Diagnostics;
using System.IO;

namespace Game.Tests
{
    /// <summary>
    /// Starts the game the way a user does: the Player (the Unity player stand-in) in its own process, typed commands on
    /// its input, everything it prints returned. One game per process, since the game keeps static singletons.
    /// </summary>
    public static class PlayerRun
    {
        // Every data folder of this test run lives below one folder that is removed when the run ends.
        private static readonly string s_Root = CreateRoot();

        private static string CreateRoot()
        {
            var root = Path.Combine(Path.GetTempPath(), "bribevex-tests-" + Guid.NewGuid().ToString("N"));
            // Deleting can fail while a process still holds files; those errors are ignored at
            // exit.
            AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
            {
                try { Directory.Delete(root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            };
            return root;
        }

        public static string NewDataFolder()
        {
            var dir = Path.Combine(s_Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A config of the game's hot update (PathUtils.UpdateConfigPath), which wins over the built-in one.</summary>
        public static void SetUpdateConfig(string dataFolder, string configName, string json)
        {
            var file = Path.Combine(dataFolder, "persistent", "archive", "1.0.0", "updateconfig.bytes");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Appended, so several configs share one file, each after its "#Name" line; ServerRun
            // writes two configs this way.
            File.AppendAllText(file, "#" + configName + "\n" + json + "\n");
        }

        /// <summary>The built-in config file of src/Resources/Configs.</summary>
        public static string BuiltInConfig(string configName)
        {
            // Walks up from the test binaries until a folder holds src/Resources/Configs, and
            // throws if none does.
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var file = Path.Combine(dir.FullName, "src", "Resources", "Configs", configName + ".json");
                if (File.Exists(file)) return File.ReadAllText(file);
            }
            throw new FileNotFoundException(configName);
        }

        public static string Run(string dataFolder, params string[] commands)
        {
            return RunWith(dataFolder, "", commands);
        }

        /// <summary>With Player options, e.g. "--set BallModel.IsAllNotHave=false" (the red-packet activities).</summary>
        public static string RunWith(string dataFolder, string options, params string[] commands)
        {
            var player = Path.Combine(AppContext.BaseDirectory, "Player.dll");
            // Options are passed unquoted, so a caller must quote any value that contains spaces.
            var info = new ProcessStartInfo("dotnet", "\"" + player + "\" --data \"" + dataFolder + "\" " + options)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = dataFolder,
            };
            using (var process = Process.Start(info))
            {
                // Both pipes are read before any input is written, so the player never blocks on a
                // full output pipe.
                var stderr = process.StandardError.ReadToEndAsync();
                var stdout = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                // Closing input ends the command list; the run then waits for the player to exit.
                process.StandardInput.Close();
                if (!process.WaitForExit(120000))
                {
                    // Kill(true) ends the whole process tree.
                    process.Kill(true);
                    throw new TimeoutException("Player did not end: " + string.Join(" | ", commands));
                }
                // Output and error are joined whole, not interleaved in time.
                return stdout.Result + stderr.Result;
            }
        }
    }
}
