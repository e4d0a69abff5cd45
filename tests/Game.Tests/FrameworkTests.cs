using System.Collections.Generic;
using System.Linq;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>Framework jobs through the Player start.</summary>
    public class FrameworkTests
    {
        [Fact]
        public void BackKeyQuitsTheApp()
        {
            var output = PlayerRun.Run(PlayerRun.NewDataFolder(), "wait 2", "key escape", "screen");
            Assert.Contains("OnClickEscape", output);
            Assert.Contains("QuitApp", output);
            Assert.Contains("\nquit", output);
            Assert.DoesNotContain("UIRoot\n", output.Substring(output.IndexOf("QuitApp")));
        }

        [Fact]
        public void DebugOverlayTogglesOnElevenTwoFingerTapsWhenTheClientConfigEnablesIt()
        {
            var data = PlayerRun.NewDataFolder();
            PlayerRun.SetUpdateConfig(data, "ClientConfig", PlayerRun.BuiltInConfig("ClientConfig").Replace("\"IsEnableDebug\": false", "\"IsEnableDebug\": true"));
            var taps = Enumerable.Repeat("tap 2", 11);
            var output = PlayerRun.Run(data, new[] { "wait 2", "screen" }.Concat(taps).Concat(new[] { "wait 0.1", "screen" }).ToArray());
            Assert.Single(output.Split('\n'), line => line.StartsWith("[GUI] FPS: "));

            var disabled = PlayerRun.Run(PlayerRun.NewDataFolder(), new[] { "wait 2" }.Concat(taps).Concat(new[] { "screen" }).ToArray());
            Assert.DoesNotContain("[GUI] FPS", disabled);
        }
    
        [Fact]
        public void EffectCheckReportsTheParticlesOfEachEffectUnderTheEntrance()
        {
            var root = new GameObject("GameRoot");
            ContextEntranceUtils.EntranceRoot = root.AddComponent<WFPS>();
            for (int i = 0; i < 2; i++)
            {
                var effect = new GameObject("UIFX_Star");
                effect.transform.parent = root.transform;
                effect.AddComponent<ParticleSystem>().Play();
            }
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
                Time.timeScale = 1;
                Object.DestroyImmediate(root);
            }
            Assert.Contains(logs, l => l.Contains("UIFX_Star") && l.Contains("个数[ 2 ]") && l.Contains("粒子数[ 20 ]"));
            Assert.Contains(logs, l => l.Contains("当前帧粒子数：20"));
        }
    }
}
