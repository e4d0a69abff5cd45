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
        public static string NewDataFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "bribevex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Run(string dataFolder, params string[] commands)
        {
            var player = Path.Combine(AppContext.BaseDirectory, "Player.dll");
            var info = new ProcessStartInfo("dotnet", "\"" + player + "\" --data \"" + dataFolder + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = dataFolder,
            };
            using (var process = Process.Start(info))
            {
                var stderr = process.StandardError.ReadToEndAsync();
                var stdout = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                process.StandardInput.Close();
                if (!process.WaitForExit(120000))
                {
                    process.Kill(true);
                    throw new TimeoutException("Player did not end: " + string.Join(" | ", commands));
                }
                return stdout.Result + stderr.Result;
            }
        }
    }
}
