/*
 * Tests the framework end to end. Most tests start the Player in its own process through
 * PlayerRun, type commands into it and search what it prints. Some point it at a local ServerRun
 * that sets the clock or receives uploads. Others drive singletons in this process: the effect
 * checker, the task queue and the daily refresh clocks. Player runs each use a fresh data folder,
 * so tests share nothing through saved prefs, logs or configs. In-process tests restore what they
 * change (log handlers, time scale, scene objects).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Linq;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The framework through the Player start.</summary>
    public class FrameworkTests
    {
        [Fact]
        public void BackKeyQuitsTheApp()
        {
            // Lets the game start, presses the back key, then asks for a screen print.
            var output = PlayerRun.Run(PlayerRun.NewDataFolder(), "wait 2", "key escape", "screen");
            Assert.Contains("OnClickEscape", output);
            Assert.Contains("QuitApp", output);
            Assert.Contains("\nquit", output);
            // Nothing printed after QuitApp contains a UI root, so the screen command after the
            // quit shows no UI.
            Assert.DoesNotContain("UIRoot\n", output.Substring(output.IndexOf("QuitApp")));
        }

        [Fact]
        public void DebugOverlayTogglesOnElevenTwoFingerTapsWhenTheClientConfigEnablesIt()
        {
            var data = PlayerRun.NewDataFolder();
            // Enables debug through a hot-update ClientConfig. The Replace needs the built-in JSON
            // to hold exactly "\"IsEnableDebug\": false", and it changes nothing if the spacing
            // differs.
            PlayerRun.SetUpdateConfig(data, "ClientConfig", PlayerRun.BuiltInConfig("ClientConfig").Replace("\"IsEnableDebug\": false", "\"IsEnableDebug\": true"));
            var taps = Enumerable.Repeat("tap 2", 11);
            var output = PlayerRun.Run(data, new[] { "wait 2", "screen" }.Concat(taps).Concat(new[] { "wait 1", "screen" }).ToArray());
            // Exactly one FPS line: the screen before the eleven taps shows none, and the one
            // after shows the overlay.
            Assert.Single(output.Split('\n'), line => line.StartsWith("[GUI] FPS: 30.0"));

            // The built-in config leaves debug off, so the same taps never open the overlay.
            var disabled = PlayerRun.Run(PlayerRun.NewDataFolder(), new[] { "wait 2" }.Concat(taps).Concat(new[] { "screen" }).ToArray());
            Assert.DoesNotContain("[GUI] FPS", disabled);
        }
    
        [Fact]
        public void EffectCheckReportsTheParticlesOfEachEffectUnderTheEntrance()
        {
            var root = new GameObject("GameRoot");
            ContextEntranceUtils.EntranceRoot = root.AddComponent<WFPS>();
            // Two effects of the same name, each with a playing particle system. The report groups
            // them by name: count 2, with 20 particles between them.
            for (int i = 0; i < 2; i++)
            {
                var effect = new GameObject("UIFX_Star");
                effect.transform.parent = root.transform;
                effect.AddComponent<ParticleSystem>().Play();
            }
            // An effect with no particle system. The assertions only look at the UIFX_Star lines.
            new GameObject("SceneFX_Sky").transform.parent = root.transform;
            var logs = new List<string>();
            Application.LogCallback onLog = (condition, stack, type) => logs.Add(condition);
            Application.logMessageReceived += onLog;
            try
            {
                var checker = new PrefabPerformanceCheckerInGame();
                checker.AnalyzeAllEffectsInGame();
                checker.PrintToLog();
            }
            finally
            {
                Application.logMessageReceived -= onLog;
                // Puts the time scale back to 1 and removes the root, so later tests run at normal
                // speed without these objects.
                Time.timeScale = 1;
                UnityEngine.Object.DestroyImmediate(root);
            }
            Assert.Contains(logs, l => l.Contains("UIFX_Star") && l.Contains("个数[ 2 ]") && l.Contains("粒子数[ 20 ]"));
            Assert.Contains(logs, l => l.Contains("当前帧粒子数：20"));
        }
    
        /// <summary>The clock CommonManager ticks each frame (GameRoot.UpdateEvent) drives delayed and looping tasks and the
        /// midnight observers.</summary>
        [Fact]
        public void TasksAndMidnightObserversRunOnGameTime()
        {
            var time = ManagerMediator.SystemTimeManager;
            // Sets the clock 1.5 s before the next midnight: start of today + 86,400,000 ms −
            // 1,500 ms.
            time.ServerTime = time.GetStartTimeOfThisDay(time.ServerTime) + 86400000L - 1500;
            int delayed = 0, looped = 0, midnight = 0;
            ManagerMediator.TaskQueueManager.DelayAction(() => delayed++, 1f);
            ManagerMediator.TaskQueueManager.LoopAction(() => looped++, 0.5f, true, "TestLoop");
            var observer = ManagerMediator.DailyRefreshTimeManager.AddZeroObserver(() => midnight++);
            void Run(float seconds)
            {
                // Ticks in 0.1 s steps. Because float sums are inexact, Run(0.9f) can take nine or
                // ten ticks.
                for (float t = 0; t < seconds; t += 0.1f) Singleton<CommonManager>.Instance.Tick(0.1f);
            }

            // the observer's name finds its next refresh: 1.5 s to go; one refreshed yesterday is due now (at most a day ago)
            Assert.Equal(1, ManagerMediator.DailyRefreshTimeManager.GetNextRefreshIntervalTime(observer));
            // One day before now, in milliseconds.
            var yesterday = time.ServerTime - 86400000L;
            // An observer last refreshed yesterday is already due, so its interval lies between
            // −86,400 s and 0.
            Assert.InRange(ManagerMediator.DailyRefreshTimeManager.GetNextRefreshIntervalTime(
                ManagerMediator.DailyRefreshTimeManager.AddZeroObserver(() => { }, yesterday)), -86400, 0);
            // Gives the centre-server clock the same time so its refresh manager measures from the
            // same moment.
            ManagerMediator.CentreServerSystemTimeManager.ServerTime = time.ServerTime;
            Assert.InRange(ManagerMediator.CentreServerDailyRefreshTimeManager.GetNextRefreshIntervalTime(
                ManagerMediator.CentreServerDailyRefreshTimeManager.AddZeroObserver(() => { }, yesterday)), -86400, 0);
            // After 0.9 s, neither the 1 s delay nor the 1.5 s to midnight has run out.
            Run(0.9f);
            Assert.Equal((0, 0), (delayed, midnight));
            // At about 1.7 s, the delayed action has run once and midnight has been crossed once.
            Run(0.8f);
            Assert.Equal((1, 1), (delayed, midnight));
            // The clock is now past midnight, so the last millisecond before today's start is no
            // longer today.
            Assert.False(time.IsToday(time.GetStartTimeOfThisDay(time.ServerTime) - 1));
            ManagerMediator.TaskQueueManager.StopGroup("TestLoop");
            var loops = looped;
            Run(3f);
            // 1.7 s of 0.5 s loops gives about three runs. The range 2–4 allows for tick rounding.
            Assert.InRange(loops, 2, 4);
            // After StopGroup the loop count stays frozen through 3 s more, and the one-shot and
            // midnight counts do not grow either.
            Assert.Equal((1, 1, loops), (delayed, midnight, looped));
        }
    
        /// <summary>A start compresses the logs of the run before and uploads them when the setting says so; a log past
        /// 1 MB is rotated.</summary>
        [Fact]
        public void LogsAreWrittenCompressedAndUploadedWhenTheSettingSaysSo()
        {
            var uploads = PlayerRun.NewDataFolder();
            using (var server = new ServerRun("--uploads", uploads))
            {
                var data = server.NewDataFolder();
                // The first start writes Log.log under persistent/log.
                PlayerRun.Run(data, "wait 1");
                var logs = Path.Combine(data, "persistent", "log");
                Assert.Contains(Path.Combine(logs, "Log.log"), Directory.GetFiles(logs));
                // Empties the upload folder so the next check sees only what the second start
                // sends.
                foreach (var file in Directory.GetFiles(uploads)) File.Delete(file);

                // The second start compresses the first run's log and uploads it. That log holds
                // the first run's quit message, and logzip is emptied after the upload.
                PlayerRun.Run(data, "wait 1");
                var upload = Assert.Single(Directory.GetFiles(uploads));
                Assert.EndsWith(".log.lzma", upload);
                Assert.Contains("OnApplicationQuit!", Decompress(upload));
                Assert.Empty(Directory.GetFiles(Path.Combine(data, "persistent", "logzip")));

                var off = server.NewDataFolder();
                // SystemSetting is a JSON string stored inside the prefs JSON, hence the double
                // escaping.
                File.WriteAllText(Path.Combine(off, "playerprefs.json"),
                    "{\"Strings\": {\"SystemSetting\": \"{\\\"IsUploadLogFiles\\\": false}\"}}");
                var offLogs = Path.Combine(off, "persistent", "log");
                Directory.CreateDirectory(offLogs);
                // Writes exactly 1,048,576 bytes of filler. The next start adds lines past 1 MiB,
                // so the file is rotated to Log_0.log and a fresh Log.log starts small.
                File.WriteAllText(Path.Combine(offLogs, "Log.log"), new string('x', 1024 * 1024));
                foreach (var file in Directory.GetFiles(uploads)) File.Delete(file);
                PlayerRun.Run(off, "wait 1");
                PlayerRun.Run(off, "wait 1");
                // With uploading switched off, neither start sent anything.
                Assert.Empty(Directory.GetFiles(uploads));
                Assert.True(new FileInfo(Path.Combine(offLogs, "Log_0.log")).Length > 1024 * 1024);
                Assert.True(new FileInfo(Path.Combine(offLogs, "Log.log")).Length < 1024 * 1024);
            }
        }
    
        /// <summary>Through the start: the server's time (PHONE_INIT) set the game clock to just before midnight; game
        /// time crossing it fires BallModel's midnight observer: the turntable's free spin, used before midnight, is given
        /// again (no video for the next spin), and the role is saved stamped with the new day.</summary>
        [Fact]
        public void TheMidnightObserverFiresWhenGameTimeCrossesMidnight()
        {
            var midnight = DateTime.Today.AddDays(1);
            // The server's clock starts 30 s before tomorrow's local midnight.
            using (var server = new ServerRun("--time", midnight.AddSeconds(-30).ToString("s")))
            {
                var data = server.NewDataFolder();
                // The first spin is used before midnight. "wait 25" then carries game time past
                // midnight before the second spin.
                var output = PlayerRun.RunWith(data, "--set BallModel.IsAllNotHave=false", "wait 3", "click Start", "wait 3",
                    "click Turn", "wait 1", "click StartTurn", "wait 4", "click BallGetSomethingSuccess/Panel/Confirm", "wait 1",
                    "screen", "wait 25", "click StartTurn", "wait 4", "screen");
                // Cuts the output from the first screen print on, so the checks cover the spin
                // made after midnight.
                var afterMidnight = output.Substring(output.IndexOf("\nUIRoot\n  UICanvas\n"));
                Assert.True(LastTimeTurntable(data) >= midnight);
                Assert.Contains("BallGetSomethingSuccess", afterMidnight);
                // A spin that no longer asks for a video shows the free spin was given again.
                Assert.DoesNotContain("show rewarded video", afterMidnight);
            }
        }

        // A .lzma file: 5 bytes of coder properties, the 8-byte uncompressed size, then the LZMA stream.
        private static string Decompress(string file)
        {
            var bytes = File.ReadAllBytes(file);
            // Takes the 5 property bytes, reads the size from bytes 5–12, and decompresses the
            // stream that starts at offset 13.
            using (var lzma = new SharpCompress.Compressors.LZMA.LzmaStream(bytes.Take(5).ToArray(), new MemoryStream(bytes, 13, bytes.Length - 13), bytes.Length - 13, BitConverter.ToInt64(bytes, 5)))
            using (var reader = new StreamReader(lzma))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The UI stop watch: with LogManager's switch on, opening a screen logs how long each step took.</summary>
        [Fact]
        public void UiStopWatchLogsTheTimesOfTheScreensItOpens()
        {
            // Turns on the UI stop watch through a Player option before the main screen opens.
            var output = PlayerRun.RunWith(PlayerRun.NewDataFolder(), "--set LogManager.IsPrintUIStopWatch=true", "wait 3", "click Start", "wait 3");
            Assert.Contains("InitAfterShow:BallMain运行时间", output);
        }

        private static DateTime LastTimeTurntable(string data)
        {
            // The role is saved as a JSON string under key "1" of the prefs' Strings map, so it is
            // parsed twice.
            var prefs = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "playerprefs.json")));
            var role = JsonDocument.Parse(prefs.RootElement.GetProperty("Strings").GetProperty("1").GetString()).RootElement;
            // The stored Unix milliseconds become local time, to compare with the midnight taken
            // from DateTime.Today.
            return DateTimeOffset.FromUnixTimeMilliseconds(role.GetProperty("LastTimeTurntable").GetInt64()).LocalDateTime;
        }
    }
}
