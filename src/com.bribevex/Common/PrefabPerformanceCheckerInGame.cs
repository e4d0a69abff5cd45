/*
 * Profiles the particle effects currently present in the game. AnalyzeAllEffectsInGame pauses
 * time, gathers effect transforms by name prefix under the scene entrance root and under the SDK
 * manager, groups them into reports by exact name, and sorts the reports by live particle count.
 * The results can then go to the log, to a timestamped CSV file, or into a caller's builder as a
 * tab-separated row. The static _oldTime, set by Restart and shared with LogManager, is the start
 * point for the elapsed time in each row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
    public class PrefabPerformanceCheckerInGame
    {
        private readonly List<EffectPerformanceReport> _reports;
        private int _totalParticleCount;
        private static float _oldTime;

        public PrefabPerformanceCheckerInGame()
        {
            _reports = new List<EffectPerformanceReport>();
        }

        public void AnalyzeAllEffectsInGame()
        {
            // Pauses scaled time; nothing in this class sets it back.
            Time.timeScale = 0;

            //战斗中的场景特效关卡物件
            var sceneTransforms = TransformHelper.GetComponentsByNames<Transform>(ContextEntranceUtils.EntranceRoot.transform, new[] { "BFX_", "UIFX_", "SceneFX_", "ScenesFX_" }, false, true, true);
            foreach (var effectTransform in sceneTransforms)
            {
                // An effect sitting directly under a SceneFX_ or ScenesFX_ container is skipped,
                // so it is not counted separately from that container.
                if (effectTransform.parent.name.StartsWith("SceneFX_"))
                {
                    continue;
                }
                if (effectTransform.parent.name.StartsWith("ScenesFX_"))
                {
                    continue;
                }

                // Reports are matched by exact ordinal name, so every instance with the same
                // object name adds to one report's PrefabCount.
                var report = _reports.Find(report => string.Compare(report.Name, effectTransform.name, StringComparison.Ordinal) == 0);
                if (report == null)
                {
                    report = new EffectPerformanceReport()
                    {
                        Name = effectTransform.name
                    };
                    _reports.Add(report);
                }

                report.PrefabCount++;
                var particleSystems = effectTransform.GetComponentsInChildren<ParticleSystem>();
                foreach (var particleSystem in particleSystems)
                {
                    // particleCount is the number of live particles at this moment, so the totals
                    // are a snapshot of the current frame.
                    report.TotalParticleCount += particleSystem.particleCount;
                    _totalParticleCount += particleSystem.particleCount;
                }
            }

            //加载UI的特效
            var uiTransforms = TransformHelper.GetComponentsByNames<Transform>(UnitySingletonPersistent<UnitySDKManager>.Instance.transform,
                new[] { "BFX_", "UIFX_", "SceneFX_", "ScenesFX_" }, false, true, true);
            // Same grouping as the scene pass, so a name already seen there adds to the same
            // report.
            foreach (var effectTransform in uiTransforms)
            {
                if (effectTransform.parent.name.StartsWith("SceneFX_"))
                {
                    continue;
                }
                if (effectTransform.parent.name.StartsWith("ScenesFX_"))
                {
                    continue;
                }

                var report = _reports.Find(report => string.Compare(report.Name, effectTransform.name, StringComparison.Ordinal) == 0);
                if (report == null)
                {
                    report = new EffectPerformanceReport()
                    {
                        Name = effectTransform.name
                    };
                    _reports.Add(report);
                }

                report.PrefabCount++;
                var particleSystems = effectTransform.GetComponentsInChildren<ParticleSystem>();
                foreach (var particleSystem in particleSystems)
                {
                    report.TotalParticleCount += particleSystem.particleCount;
                    _totalParticleCount += particleSystem.particleCount;
                }
            }

            // Sorts ascending by particle count. Reports and the running total are never cleared,
            // so a second analysis adds onto the first.
            _reports.Sort((report1, report2) => report1.TotalParticleCount - report2.TotalParticleCount);
        }

        public void PrintToLog()
        {
            int count = 0;
            foreach (var report in _reports)
            {
                LogManager.LogWarning(report.GetLog());
                // Recomputes the sum from the reports; it matches _totalParticleCount after a
                // single analysis.
                count += report.TotalParticleCount;
            }

            LogManager.LogWarning("当前帧粒子数：", count);
        }

        public void PrintToCsv()
        {
            StringBuilder csvBuilder = new StringBuilder();
            csvBuilder.AppendLine(EffectPerformanceReport.GetFileHead());
            foreach (var report in _reports)
            {
                csvBuilder.AppendLine(report.GetFileContent());
            }

            // The file name is stamped with day, hour, minute and second, as in
            // EffectPerformance05143022.csv.
            FileUtils.WriteAllText(PathUtils.AssetsPath + "EffectPerformance" + DateTime.Now.ToString("ddHHmmss", CultureInfo.InvariantCulture) + ".csv", csvBuilder.ToString());
        }

        /// <summary>
        /// Static, so it sets the reference time for every instance and for LogManager at once.
        /// </summary>
        public static void Restart()
        {
            _oldTime = Time.time;
            LogManager._oldTime = _oldTime;
        }

        public void AppendCsvContent(StringBuilder builder)
        {
            // Row layout: a leading newline, then FPS, seconds since Restart rounded to three
            // places, and the total particle count, all tab-separated.
            builder.AppendFormat("\n{0}\t{1}\t{2}", WFPS.instance.FPS, Math.Round(Time.time - _oldTime, 3), _totalParticleCount);
            // Walks backwards over the ascending sort, so the reports with the most particles come
            // first.
            for (int i = _reports.Count - 1; i >= 0; i--)
            {
                builder.AppendFormat("\t{0}", _reports[i].GetFileContent());
            }
        }
    }
}
