using System;
using System.Diagnostics;
using System.IO;

namespace Game.Tests
{
    /// <summary>
    /// Starts the server stand-in (stubs/Server, built beside the tests) on a free port of 127.0.0.1; Dispose kills it.
    /// Use: <c>using (var server = new ServerRun("--uploads", dir)) { ... server.Port ... }</c>; Url is the base URL
    /// that AppInfoConfig.ServerBaseURL / ClientConfig.UploadServerBaseURL take.
    /// </summary>
    public sealed class ServerRun : IDisposable
    {
        private readonly Process _process;

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port + "/";

        /// <summary>Extra arguments: "--time", "2026-12-10T23:59:00", "--uploads", dir.</summary>
        public ServerRun(params string[] args)
        {
            var server = Path.Combine(AppContext.BaseDirectory, "Server.dll");
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
            // Port 0 lets the server pick a free port; ArgumentList quotes each argument itself.
            foreach (var arg in new[] { server, "--port", "0" }) info.ArgumentList.Add(arg);
            foreach (var arg in args) info.ArgumentList.Add(arg);
            _process = Process.Start(info);
            // Blocks until the first line arrives; null means the server exited first.
            var line = _process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening on http://127.0.0.1:"))
            {
                // The constructor throws here, so no using block would dispose the instance; the
                // started process must be killed now.
                Dispose();
                throw new InvalidOperationException("server did not start: " + line);
            }
            Port = int.Parse(line.Substring("listening on http://127.0.0.1:".Length).TrimEnd('/'));
            // keep reading what the server prints so that it never blocks on a full pipe
            _process.StandardOutput.ReadToEndAsync();
        }

        /// <summary>A game data folder whose configs point the game at this server (AppInfoConfig and ClientConfig).</summary>
        public string NewDataFolder()
        {
            var data = PlayerRun.NewDataFolder();
            // This needs the built-in config to hold this exact default URL; otherwise nothing is
            // replaced and the game keeps the default.
            PlayerRun.SetUpdateConfig(data, "AppInfoConfig", PlayerRun.BuiltInConfig("AppInfoConfig").Replace("http://127.0.0.1:8087/", Url));
            PlayerRun.SetUpdateConfig(data, "ClientConfig", PlayerRun.BuiltInConfig("ClientConfig").Replace("http://127.0.0.1:8087/", Url));
            return data;
        }

        public void Dispose()
        {
            try
            {
                // HasExited and Kill throw InvalidOperationException when no process is attached
                // or it is already gone.
                if (!_process.HasExited) _process.Kill(true);
                _process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            _process.Dispose();
        }
    }
}
