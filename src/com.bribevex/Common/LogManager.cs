/*
 * Sends the client's log calls to Unity's Debug API with a level prefix and a timestamp, and
 * passes each one to an optional console delegate. A logMessageReceived handler appends every
 * Unity log message to a per-level file under persistentDataPath/log and rolls that file over once
 * it passes 1 MB. CompressAllLogFiles moves that folder into the temporary cache, joins its files
 * into one, LZMA-compresses the result into persistentDataPath/logzip and resets the rollover
 * counters. Typed and named stopwatches, gated by IsPrintUIStopWatch and IsPrintScneStopWatch,
 * produce timing lines, per-UI reports and combat FPS samples, which outPutStopWatchLog writes
 * out. Further methods scan the UI prefabs under Resources to tabulate how sprites and atlases are
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using com.bribevex.Context.Data;
using com.bribevex.Context.Data.Table;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace com.bribevex.Common
{
    /// <summary>
    /// Holds per-instance state. The static logging methods reach it through Instance, and they
    /// serialize their formatting and dispatch on one static lock. File access to the five
    /// per-level log files is serialized on per-file lock objects.
    /// </summary>
    public class LogManager : Singleton<LogManager>
    {
        public const long Recvtime = 150;

        /// <summary>
        /// When false, the four private _Log* methods return before calling Debug, so this class's
        /// messages reach neither Unity, the console delegate nor the log files. Unity messages
        /// logged by other code are still written by OutPutLog.
        /// </summary>
        public bool IsShowLog = true;

        /// <summary>
        /// Only Log checks this flag. It drops messages when the flag is false in a non-debug
        /// build, while LogInfo, warnings, errors and exceptions ignore it.
        /// </summary>
        public bool DebugLogInReleaseBuild = true;

        /// <summary>
        /// Backing field for PlayCombatStatus. AddFPSData collects samples only while it is true.
        /// </summary>
        private bool _PlayCombatStatus = false;



        /// <summary>
        /// Invoked after each message from this class has been passed to Debug, with the LogType it
        /// was sent at.
        /// </summary>
        public delegate void AddLogInConsoleDelegate(ConsoleLogData logData);

        /// <summary>
        /// Pairs a message with the LogType it was sent at, so the console delegate can style or
        /// filter it.
        /// </summary>
        public struct ConsoleLogData
        {
            public LogType Type;
            public object ConsoleLog;
        }

        /// <summary>
        /// Values passed to LogDataInfo. Both the integer value and the member name go into the
        /// record, so renumbering or renaming a member changes the logged output.
        /// </summary>
        public enum DaDianDefine
        {
            InitAfterHotUpdate_1 = 1,
            Login_2 = 2,
            LoginSDK_3 = 3,

            LoginResult_4 = 4,
            Enter_5 = 5,
            PlayBattle0_6 = 6,
            PlayStory2_7 = 7,
        }

        /// <summary>
        /// Selects one of the typed stopwatches. AssetBuildPipeLine has no entry in _stopwatchDict,
        /// so StartWatch, StopWatch, ResetWatch and PrintWatch return early for it. The single-step
        /// methods build keys from any type.
        /// </summary>
        public enum StopWatchType
        {
            UI = 0,
            PreloadScene = 1,
            PreloadSceneSingleDetail = 2,
            Monitoring = 3,
            AssetBuildPipeLine = 4,
        }




        /// <summary>
        /// Static, so every thread that calls the static log methods shares it. The lock is
        /// re-entrant, so a LogError raised inside LogDataInfo on the same thread does not
        /// deadlock.
        /// </summary>
        private static readonly object s_LogLock = new object();

        /// <summary>
        /// Holds only one subscriber, because SetAddLogInConsoleDelegate replaces it. Setting it to
        /// null stops console forwarding.
        /// </summary>
        private AddLogInConsoleDelegate _addLogInConsoleDelegate;

        /// <summary>
        /// Ends with a separator. Path.GetDirectoryName on this string therefore yields the folder
        /// itself, which GetLogLocker compares against.
        /// </summary>
        private readonly string _logStorePath;

        private readonly string _logZipStorePath;

        /// <summary>
        /// Set to the UI name whose report receives an InitAfterShow time while that report already
        /// exists.
        /// </summary>
        private string _lastUInameStr;

        /// <summary>
        /// Indexed by (int)LogType in OutPutLog, so the entries must stay in LogType's numeric
        /// order: Error, Assert, Warning, Log, Exception.
        /// </summary>
        private readonly string[] _logFilePath;

        /// <summary>
        /// Holds the next rollover suffix to try for each LogType index. It is cleared after a
        /// successful compression, because the rolled files have moved out by then.
        /// </summary>
        private readonly int[] _logFileCount;

        // 文件保存的锁
        private readonly Dictionary<string, object> _logFileLocker = new Dictionary<string, object>
        {
            {Path.ChangeExtension(LogType.Error.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Assert.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Warning.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Log.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Exception.ToString(), "log"), new object()},
        };

        // 用于写入log报告
        private readonly Dictionary<string, StopWatchPrefabPerReport> _reports = new Dictionary<string, StopWatchPrefabPerReport>();


        /// <summary>
        /// Gates UI and Monitoring timing. The parameterless watch methods run when either this
        /// flag or the scene flag is set.
        /// </summary>
        public bool IsPrintUIStopWatch = false;
        /// <summary>
        /// Gates PreloadScene and PreloadSceneSingleDetail timing.
        /// </summary>
        public bool IsPrintScneStopWatch = false;
        /// <summary>
        /// Same folder as the Unity log files. The code concatenates file names directly onto it,
        /// which relies on the trailing separator.
        /// </summary>
        private readonly string _watchLogPath;
        /// <summary>
        /// Collects timing lines and atlas summaries in call order. outPutStopWatchLog writes them
        /// to watchLog.txt, and OnDestroy clears them.
        /// </summary>
        private readonly List<string> _watchLogList;

        /// <summary>
        /// Parallel to _palyComboatFpsTime: entry i of both lists comes from the same AddFPSData
        /// call.
        /// </summary>
        private readonly List<float> _playCombatFpsData;
        /// <summary>
        /// Seconds since PlayCombatStatus was last set true, one entry per FPS sample.
        /// </summary>
        private readonly List<float> _palyComboatFpsTime;


        /// <summary>
        /// Base name for both watchLog.txt and watchLog.csv.
        /// </summary>
        private readonly string _watchLogName = "watchLog";

        /// <summary>
        /// The single untyped stopwatch used by the parameterless StartWatch, StopWatch, ResetWatch
        /// and PrintWatch.
        /// </summary>
        private readonly Stopwatch _stopwatch;

        /// <summary>
        /// Subscribes the file writer as soon as the instance is built, so Unity messages from any
        /// code are saved from then on until OnDestroy unsubscribes it.
        /// </summary>
        public LogManager()
        {
            UnityEngine.Application.logMessageReceived += OutPutLog;
            _PlayCombatStatus = false;
            _logStorePath = Application.persistentDataPath + "/log/";
            _watchLogPath = Application.persistentDataPath + "/log/";
            _logZipStorePath = Application.persistentDataPath + "/logzip/";
            _logFileCount = new int[5];
            _watchLogList = new List<string>();
            _stopwatch = new Stopwatch();
            _atlasObjList = new Hashtable();

            _playCombatFpsData = new List<float>();
            _palyComboatFpsTime = new List<float>();
            DrawCallList = new Hashtable();
            _lastUInameStr = string.Empty;

            // Only four types get a watch. AssetBuildPipeLine is left out, so the typed methods
            // find nothing for it.
            _stopwatchDict = new Dictionary<StopWatchType, Stopwatch>
            {
                {StopWatchType.UI, new Stopwatch()},
                {StopWatchType.PreloadScene, new Stopwatch()},
                {StopWatchType.PreloadSceneSingleDetail, new Stopwatch()},
                {StopWatchType.Monitoring, new Stopwatch()}
            };
            _singleStepStopWatches = new Dictionary<string, Stopwatch>();

            // For example, Error becomes persistentDataPath/log/Error.log. The file names must
            // match the keys of _logFileLocker so that appends and moves take the lock.
            _logFilePath = new[]
            {
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Error.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Assert.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Warning.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Log.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Exception.ToString()), "log"),
            };
        }


        public void SetAddLogInConsoleDelegate(AddLogInConsoleDelegate dele)
        {
            _addLogInConsoleDelegate = dele;
        }


        /// <summary>
        /// Clearing _stopwatchDict makes every later typed StartWatch, StopWatch or PrintWatch
        /// return early (PrintWatch returns -1), because nothing here refills the dictionary.
        /// </summary>
        public void OnDestroy()
        {
            Application.logMessageReceived -= OutPutLog;
            _stopwatchDict.Clear();
            _watchLogList.Clear();
        }


        /// <summary>
        /// Formats "D/[ClientLog]:" plus a timestamp such as "07 14:03:09 512" (day, time,
        /// milliseconds) and the joined contents, then logs at Log level. In a debug build the flag
        /// check always passes.
        /// </summary>
        public static void Log(params object[] contents)
        {
            lock (s_LogLock)
            {
                if (!Instance.DebugLogInReleaseBuild && !Debug.isDebugBuild)
                {
                    return;
                }

                var linkedContent = StringUtils.LinkText(
                    "D/[ClientLog]:",
                    DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(contents));
                Instance._Log(linkedContent);
            }
        }

        /// <summary>
        /// With no arguments the format string is used verbatim. This keeps literal braces in a
        /// plain message from making string.Format throw a FormatException.
        /// </summary>
        public static void LogFormat(string format, params object[] contents)
        {
            Log(contents.Length == 0 ? format : string.Format(format, contents));
        }


        /// <summary>
        /// Same shape as Log but with an "I/" prefix, and it is never suppressed by
        /// DebugLogInReleaseBuild.
        /// </summary>
        public static void LogInfo(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = StringUtils.LinkText(
                    "I/[ClientLog]:",
                    DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(contents));
                Instance._Log(linkedContent);
            }
        }

        public static void LogInfoFormat(string format, params object[] contents)
        {
            LogInfo(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Builds one pipe-separated record: start time, the DaDianDefine number and name, device
        /// id, last account, OS, device model and the channel's English name. It is logged at Log
        /// level through _Log. An undefined enum value or a missing channel row logs an error and
        /// writes no record.
        /// </summary>
        public static void LogDataInfo(DaDianDefine daDianDefine)
        {
            lock (s_LogLock)
            {
                if (!TypeUtils.IsEnumDefined(daDianDefine))
                {
                    LogError("not found DaDianDefineName");
                    return;
                }

                // The channel row is looked up by the configured channel ID on every call, so the
                // record needs the channel table to be loaded.
                TableTemplateChannel tableTemplateChannel =
                    ManagerMediator.DataManager.GetTableData<TableTemplateChannel>(
                        ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                if (tableTemplateChannel == null)
                {
                    LogError("未找到目标渠道数据  渠道Id:" + ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                    return;
                }

                var linkedContent = StringUtils.LinkText(
                    "[DataLog]",
                    ManagerMediator.SystemTimeManager.StartTime,
                    "|",
                    (int)daDianDefine,
                    "|",
                    daDianDefine.ToString(),
                    "|",
                    PlatformDevice.Instance.Udid,
                    "|",
                    ManagerMediator.GameRecord.System.LastAccount,
                    "|",
                    PlatformDevice.Instance.OperatingSystem,
                    "|",
                    PlatformDevice.Instance.DeviceModel,
                    "|",
                    tableTemplateChannel.ChannelEnglishName);
                Instance._Log(linkedContent);
            }
        }


        /// <summary>
        /// Prefixes "W/" and logs at Warning level. The stopwatch and atlas reports also print
        /// through this method.
        /// </summary>
        public static void LogWarning(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = StringUtils.LinkText(
                    "W/[ClientLog]:",
                    DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(contents));
                Instance._LogWarning(linkedContent);
            }
        }

        public static void LogWarningFormat(string format, params object[] contents)
        {
            LogWarning(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Prefixes "E/" and logs at Error level. It is also used for report output such as the
        /// watch-log path.
        /// </summary>
        public static void LogError(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = StringUtils.LinkText(
                    "E/[ClientLog]:",
                    DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(contents));
                Instance._LogError(linkedContent);
            }
        }

        public static void LogErrorFormat(string format, params object[] contents)
        {
            LogError(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Unlike the other levels, the timestamp uses the invariant culture's default format, for
        /// example "03/07/2021 14:03:09", which has no milliseconds. The text is raised as an
        /// Exception-level entry.
        /// </summary>
        public static void LogException(params object[] contents)
        {
            lock (s_LogLock)
            {
                var linkedContent = StringUtils.LinkText(
                    "FAULT_[ClientLog]:",
                    DateTime.Now.ToString(CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(contents));
                Instance._LogException(linkedContent);
            }
        }

        public static void LogExceptionFormat(string format, params object[] contents)
        {
            LogException(contents.Length == 0 ? format : string.Format(format, contents));
        }



        /// <summary>
        /// Does nothing unless a timing flag is set. Otherwise it restarts the shared untyped watch
        /// from zero.
        /// </summary>
        public void StartWatch()
        {
            if (IsPrintUIStopWatch == false && IsPrintScneStopWatch == false) return;

            _stopwatch.Reset();
            _stopwatch.Start();
        }

        /// <summary>
        /// Gates by type: UI and Monitoring need IsPrintUIStopWatch, and the two preload types need
        /// IsPrintScneStopWatch. Monitoring resumes without a Reset, so its time accumulates across
        /// start/stop pairs until ResetWatch. Every other type restarts from zero.
        /// </summary>
        public void StartWatch(StopWatchType stopWatchType)
        {
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
            }

            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.Monitoring) return;

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return;

            if (StopWatchType.Monitoring == stopWatchType)
            {
                stopwatch.Start();
                return;
            }
            stopwatch.Reset();
            stopwatch.Start();
        }

        /// <summary>
        /// The key is LinkText of the type name and subType, for example UI with "Load". A watch is
        /// created the first time a key is seen. It lives until PrintSingleStepWatch removes it,
        /// and a repeat start on a non-Monitoring key restarts it.
        /// </summary>
        public void StartSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
            }
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.Monitoring) return;

            string key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            if (!_singleStepStopWatches.TryGetValue(key, out var stopwatch))
            {
                stopwatch = new Stopwatch();
                _singleStepStopWatches.Add(key, stopwatch);
            }

            if (StopWatchType.Monitoring == stopWatchType)
            {
                stopwatch.Start();
                return;
            }
            stopwatch.Reset();
            stopwatch.Start();
        }

        /// <summary>
        /// Only the UI and preload types are gated here. Monitoring, or any type with a dictionary
        /// entry, stops regardless of the flags.
        /// </summary>
        public void StopWatch(StopWatchType stopWatchType)
        {
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
            }

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return;

            stopwatch.Stop();
        }

        /// <summary>
        /// Stops every typed watch and then empties the dictionary. After this, all typed watch
        /// methods return early until the dictionary is refilled, and nothing in this class refills
        /// it.
        /// </summary>
        public void StopAllWatch()
        {
            foreach (var item in _stopwatchDict)
            {
                var stopWatch = item.Value;
                if (stopWatch != null)
                {
                    stopWatch.Stop();
                }
            }
            _stopwatchDict.Clear();
        }

        /// <summary>
        /// Pauses the untyped watch without resetting it, so a later StartWatch call resets it
        /// anyway.
        /// </summary>
        public void StopWatch()
        {
            if (IsPrintUIStopWatch == false && IsPrintScneStopWatch == false) return;

            _stopwatch.Stop();
        }

        /// <summary>
        /// Leaves the untyped watch stopped at zero, because Stopwatch.Reset also stops it.
        /// </summary>
        public void ResetWatch()
        {
            if (IsPrintUIStopWatch == false && IsPrintScneStopWatch == false)
                return;

            _stopwatch.Reset();
        }

        /// <summary>
        /// Logs the elapsed milliseconds and restarts the watch, so consecutive calls report the
        /// interval since the previous call or StartWatch.
        /// </summary>
        public void PrintWatch(string watchName)
        {
            if (IsPrintUIStopWatch == false && IsPrintScneStopWatch == false)
                return;

            LogWarning(watchName, "运行时间：", _stopwatch.ElapsedMilliseconds, "毫秒");
            _stopwatch.Reset();
            _stopwatch.Start();
        }

        /// <summary>
        /// Returns the elapsed milliseconds, or -1 when the type is gated off or has no watch. UI
        /// and preload watches restart after printing, so each call measures a lap. Monitoring
        /// keeps running. Names carrying one of four step prefixes also record that time into the
        /// per-UI report.
        /// </summary>
        public long PrintWatch(StopWatchType stopWatchType, string watchName)
        {

            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return -1;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return -1;
                }
            }

            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.Monitoring) return -1;

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return -1;

            string CheckWatchLog = string.Empty;
            // Read once before any reset, so the returned value and the report entries use the
            // same reading.
            long time = stopwatch .ElapsedMilliseconds;
			// Built before CheckWatchLog is assigned, so it carries the "D/[StopWatchLog]:" prefix
			// and timestamp. The message text is appended to it when the line is stored.
			string tempLog = StringUtils.LinkText(
                    "D/[StopWatchLog]:",
                    DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture),
                    ":",
                    StringUtils.LinkText(CheckWatchLog));

            if (stopWatchType == StopWatchType.UI || stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
            {
                CheckWatchLog = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType,
                    watchName, stopwatch.ElapsedMilliseconds);
                LogWarning(CheckWatchLog);
                stopwatch.Reset();
                stopwatch.Start();
            }
            else if (stopWatchType == StopWatchType.Monitoring)
            {
                CheckWatchLog = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType,
                    watchName, stopwatch.ElapsedMilliseconds);
                LogWarning(CheckWatchLog);
            }
            // Only types that produced a message add a line. Every type that gets this far does,
            // because AssetBuildPipeLine already returned at the dictionary lookup.
            if (!string.IsNullOrEmpty(CheckWatchLog))
            {
                _watchLogList.Add(tempLog + CheckWatchLog);
            }

            // The four prefixes mark steps of opening a UI. The text after the prefix must parse
            // as a UIDefine.Name, as in "CreateUIView:" followed by the name.
            if (watchName.Contains("CreateUIView:") || watchName.Contains("GetUIInject:") ||
                watchName.Contains("instantiate:") || watchName.Contains("InitAfterShow:"))
            {
                int hitLogType = 0;
                string nameStr = string.Empty;
                // The checks run in order and each later match overwrites the earlier ones. A name
                // containing both "CreateUIView:" and "InitAfterShow:" is therefore recorded as
                // step 4, with only that prefix removed.
                if (watchName.Contains("CreateUIView:"))
                {
                    hitLogType = 1;
                    nameStr = watchName.Replace("CreateUIView:", "");
                }
                if (watchName.Contains("GetUIInject:"))
                {
                    hitLogType = 2;
                    nameStr = watchName.Replace("GetUIInject:", "");
                }
                if (watchName.Contains("instantiate:"))
                {
                    hitLogType = 3;
                    nameStr = watchName.Replace("instantiate:", "");
                }
                if (watchName.Contains("InitAfterShow:"))
                {
                    hitLogType = 4;
                    nameStr = watchName.Replace("InitAfterShow:", "");
                }
                if (hitLogType == 0) return time;
                // An unparseable name becomes the enum's invalid value, which then has to be
                // absent from NameDefineDict for the error path to run.
                UIDefine.Name uiNameEnum = StringUtils.ToEnum(nameStr, TypeUtils.GetEnumInvalid < UIDefine.Name>());
                KeyValuePair<Type, GameObject> pair;
                if (!UIDefine.NameDefineDict.TryGetValue(uiNameEnum, out pair))
                {
                    LogError(uiNameEnum, "没有定义类型");
                    return time;
                }

                StopWatchPrefabPerReport pre = null;
                // Reports are keyed by the enum's name string, so GetObjAtlas and the timing steps
                // fill the same record. Only an InitAfterShow arriving while the report already
                // exists sets IsFull.
                if (_reports.TryGetValue(uiNameEnum.ToString(), out pre))
                {
                    switch (hitLogType)
                    {
                        case 1:
                            pre.CreateUIviewTime = time;
                            break;
                        case 2:
                            pre.UiInjectTime = time;
                            break;
                        case 3:
                            pre.InstiateTime = time;
                            break;
                        case 4:
                            {
                                pre.InitAfterShowTime = time;
                                pre.IsFull = true;
                                _lastUInameStr = uiNameEnum.ToString();
                            }
                            break;
                    }
                }
                else
                {
                    // A new report starts with IsFull false even for step 4. For example,
                    // InitAfterShow first and then CreateUIView leaves it false, while
                    // CreateUIView first and then InitAfterShow sets it true.
                    pre = new StopWatchPrefabPerReport();
                    pre.IsFull = false;
                    switch (hitLogType)
                    {
                        case 1:
                            pre.CreateUIviewTime = time;
                            break;
                        case 2:
                            pre.UiInjectTime = time;
                            break;
                        case 3:
                            pre.InstiateTime = time;
                            break;
                        case 4:
                            {
                                pre.InitAfterShowTime = time;
                            }
                            break;
                    }
                    _reports.Add(uiNameEnum.ToString(), pre);
                }
            }

            return time;
            }

        /// <summary>
        /// Logs the elapsed time without stopping the watch, then removes the key. Each start/print
        /// pair is one-shot, and a second print without a new start does nothing.
        /// </summary>
        public void PrintSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
            }
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.Monitoring) return;

            var key = StringUtils.LinkText(stopWatchType.ToString(), subType);
            if (!_singleStepStopWatches.TryGetValue(key, out var stopwatch)) return;

            LogWarning(subType, "运行时间：", stopwatch.ElapsedMilliseconds, "毫秒");

             _singleStepStopWatches.Remove(key);
        }

        /// <summary>
        /// Reset already stops the watch, so the watch ends stopped at zero either way. It uses the
        /// same gating as StartWatch.
        /// </summary>
        public void ResetWatch(StopWatchType stopWatchType)
        {
            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.UI) return;
            if (IsPrintScneStopWatch == false)
            {
                if (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)
                {
                    return;
                }
            }

            if (IsPrintUIStopWatch == false && stopWatchType == StopWatchType.Monitoring) return;

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch))
                return;
            stopwatch.Reset();
            stopwatch.Stop();
        }

        /// <summary>
        /// Returns full paths of the compressed archives. It returns null when the logzip folder
        /// does not exist or listing it raises an IOException.
        /// </summary>
        public string[] GetLogZipFiles()
        {
            try
            {
                if (!Directory.Exists(_logZipStorePath))
                {
                    return null;
                }

                return Directory.GetFiles(_logZipStorePath);
            }
            catch (IOException e)
            {
                LogException(e);
            }

            return null;
        }

        /// <summary>
        /// Removes the archives and the logzip folder. IO failures are logged as exceptions rather
        /// than thrown.
        /// </summary>
        public void DeleteLogZipFiles()
        {
            try
            {
                DirectoryDelete(_logZipStorePath);
            }
            catch (IOException e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Coroutine. It moves the live log folder away first, so new messages go into a fresh
        /// folder that OutPutLog recreates. It then merges the moved files, compresses the merged
        /// file and cleans up. If no log folder existed, the merge returns an empty path,
        /// File.Exists fails and the coroutine ends.
        /// </summary>
        public IEnumerator CompressAllLogFiles()
        {
            var mergeFilePath = MoveLogDirectory();

            var destFilePath = MergeAllLogFileIntoOne(mergeFilePath);

            if (!File.Exists(destFilePath))
            {
                yield break;
            }

            // ChangeExtension replaces ".log" with ".log.lzma", so "<stamp>.log" becomes
            // "<stamp>.log.lzma" next to the merged file.
            var logLzmaFilePath = Path.ChangeExtension(destFilePath, "log.lzma");

            if (string.IsNullOrEmpty(logLzmaFilePath))
            {
                yield break;
            }

            yield return LZMAFile.CompressAsync(destFilePath, logLzmaFilePath);

            // Runs only after compression has finished. The merged file and the GUID copy folder
            // are deleted, and only the archive is kept in logzip.
            try
            {
                FileDelete(destFilePath);
                FileMove(logLzmaFilePath, Path.Combine(_logZipStorePath, Path.GetFileName(logLzmaFilePath)));
                DirectoryDelete(mergeFilePath);

                // Rolled files such as Error_0.log were moved away with the folder, so suffix
                // numbering can start again at 0.
                for (var i = 0; i < _logFileCount.Length; i++)
                {
                    _logFileCount[i] = 0;
                }
            }
            catch (IOException e)
            {
                LogException(e);
            }
        }

        /// <summary>
        /// Debug.Log raises logMessageReceived, which is how OutPutLog writes this message to
        /// Log.log. The console delegate is called after that.
        /// </summary>
        private void _Log(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.Log(message);
            AddLogInConsole(LogType.Log, message);
        }

        private void _LogWarning(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.LogWarning(message);
            AddLogInConsole(LogType.Warning, message);
        }

        private void _LogError(object message)
        {
            if (!IsShowLog)
            {
                return;
            }

            Debug.LogError(message);
            AddLogInConsole(LogType.Error, message);
        }

        private void _LogException(string message)
        {
            if (!IsShowLog)
            {
                return;
            }

            // The message is wrapped in a new, unthrown Exception so Unity records it at Exception
            // level. The entry therefore carries no throw-site stack trace of its own.
            Debug.LogException(new Exception(message));
            AddLogInConsole(LogType.Exception, message);
        }

        /// <summary>
        /// Handler for every Unity log message. It writes "time [Type] text", a newline, the stack
        /// trace and a newline to the file for that LogType. When the file passes 1 MB it is
        /// renamed to the first unused numbered name.
        /// </summary>
        private void OutPutLog(string condition, string stackTrace, LogType type)
        {
            try
            {
                var timestamp = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                var message = string.Format("{0} [{1}] {2}\n{3}\n", timestamp, type, condition, stackTrace);

                // save log
                switch (type)
                {
                    case LogType.Error:
                    case LogType.Assert:
                    case LogType.Warning:
                    case LogType.Log:
                    case LogType.Exception:
                        DirectoryCreate(_logStorePath);
                        FileAppendText(_logFilePath[(int)type], message);

                        var fileInfo = new FileInfo(_logFilePath[(int)type]);
                        // 1024 * 1024 = 1,048,576 bytes. The check runs after the append, so a
                        // file may end slightly larger than 1 MB before it rolls.
                        if (fileInfo.Length > 1024 * 1024) // 1M
                        {
                            // ChangeExtension(path, null) strips ".log", giving names like
                            // "Error_0.log". For example, if Error_0.log exists and Error_1.log
                            // does not, the counter stops at 1, Error.log is moved to Error_1.log
                            // and the counter becomes 2.
                            while (File.Exists(Path.ChangeExtension(string.Format("{0}_{1}", Path.ChangeExtension(_logFilePath[(int)type], null), _logFileCount[(int)type]), "log")))
                                _logFileCount[(int)type]++;
                            FileMove(_logFilePath[(int)type], Path.ChangeExtension(string.Format("{0}_{1}", Path.ChangeExtension(_logFilePath[(int)type], null), _logFileCount[(int)type]++), "log"));
                        }
                        break;
                }
            }
            catch (IOException e)
            {
                // During the re-log of the failure the handler is detached, so the exception
                // message is not written to a file. Only IOException is caught. Other exceptions,
                // such as UnauthorizedAccessException, leave the handler.
                Application.logMessageReceived -= OutPutLog; // 写日志失败时不再回到这里
                LogException(e);
                Application.logMessageReceived += OutPutLog;
            }
        }

        /// <summary>
        /// Each field is assigned before use because the struct is not created with new. Returns
        /// quietly when no delegate is set.
        /// </summary>
        private void AddLogInConsole(LogType type, object linkedContent)
        {
            if (null == _addLogInConsoleDelegate)
            {
                return;
            }
            ConsoleLogData logData;
            logData.Type = type;
            logData.ConsoleLog = linkedContent;

            _addLogInConsoleDelegate(logData);
        }

        /// <summary>
        /// The destination is a new GUID-named folder under temporaryCachePath. That path is
        /// returned even when there was no log folder to move, and the merge step then finds
        /// nothing there.
        /// </summary>
        private string MoveLogDirectory()
        {
            try
            {
                var destDirName = Path.Combine(Application.temporaryCachePath, Guid.NewGuid().ToString());
                DirectoryMove(_logStorePath, destDirName);
                return destDirName;
            }
            catch (IOException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Concatenates every file in the folder, in the order Directory.GetFiles returns them,
        /// which is not specified. It returns the merged file's full path. The using block closes
        /// the stream before the caller reads the file.
        /// </summary>
        private string MergeAllLogFileIntoOne(string filePath)
        {
            if (!Directory.Exists(filePath))
            {
                return string.Empty;
            }
            using (var mergeFile = GetTempFile())
            {
                foreach (var file in Directory.GetFiles(filePath))
                {
                    var bytes = File.ReadAllBytes(file);
                    mergeFile.Write(bytes, 0, bytes.Length);
                }
                return mergeFile.Name;
            }
        }

        private void DirectoryCreate(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
        }

        /// <summary>
        /// Copy then delete rather than Directory.Move. Only top-level files are copied, and the
        /// copy throws an IOException if a destination file already exists.
        /// </summary>
        private void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName);
        }

        /// <summary>
        /// Creates the destination if needed and copies files without overwriting. Subfolders are
        /// not copied.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            var dirInfo = new DirectoryInfo(sourceDirName);

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            var files = dirInfo.GetFiles();
            foreach (var file in files)
            {
                file.CopyTo(Path.Combine(destDirName, file.Name), false);
            }
        }

        /// <summary>
        /// Deletes only top-level files before removing the folder. A remaining subfolder makes
        /// Directory.Delete throw an IOException, which the callers catch.
        /// </summary>
        private void DirectoryDelete(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            var files = new DirectoryInfo(dirName).GetFiles();
            foreach (var file in files)
            {
                file.Delete();
            }

            Directory.Delete(dirName);
        }

        /// <summary>
        /// An existing destination is deleted first so the move does not fail on a name clash. The
        /// destination folder is created on demand. A move out of one of the five live log files
        /// takes that file's lock.
        /// </summary>
        private void FileMove(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                return;
            }

            if (File.Exists(destFileName))
            {
                FileDelete(destFileName);
            }

            var destDirName = Path.GetDirectoryName(destFileName);
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            var locker = GetLogLocker(sourceFileName);
            if (null != locker)
            {
                lock (locker)
                {
                    File.Move(sourceFileName, destFileName);
                }
            }
            else
            {
                File.Move(sourceFileName, destFileName);
            }
        }

        /// <summary>
        /// Returns quietly when the file is missing. It locks only when the name is one of the live
        /// log files in the log folder.
        /// </summary>
        private void FileDelete(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            var locker = GetLogLocker(fileName);
            if (null != locker)
            {
                lock (locker)
                {
                    File.Delete(fileName);
                }
            }
            else
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// File.AppendAllText creates the file if it is missing, so the first message of each level
        /// creates that level's log file.
        /// </summary>
        private void FileAppendText(string fileName, string content)
        {
            var locker = GetLogLocker(fileName);
            if (null != locker)
            {
                lock (locker)
                {
                    File.AppendAllText(fileName, content);
                }
            }
            else
            {
                File.AppendAllText(fileName, content);
            }
        }

        /// <summary>
        /// Returns a lock only for the five live files in the log folder. For example,
        /// "&lt;persistent&gt;/log/Error.log" has directory "&lt;persistent&gt;/log", which matches
        /// GetDirectoryName("&lt;persistent&gt;/log/"), and its name is a key. "Error_1.log" and
        /// files elsewhere return null. The comparison is ordinal, so a different separator does
        /// not match.
        /// </summary>
        private object GetLogLocker(string fileName)
        {
            object locker = null;

            if (!string.Equals(Path.GetDirectoryName(fileName), Path.GetDirectoryName(_logStorePath)))
            {
                return null;
            }

            if (_logFileLocker.TryGetValue(Path.GetFileName(fileName), out locker))
            {
                return locker;
            }

            return null;
        }

        /// <summary>
        /// Names the file with the current time to the second in temporaryCachePath. Create
        /// overwrites an existing file, so two merges within the same second share one file name.
        /// </summary>
        private FileStream GetTempFile()
        {
            var name = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmmss"), ".log");
            name = Path.Combine(Application.temporaryCachePath, name);
            return new FileInfo(name).Create();
        }


        /// <summary>
        /// UI name string mapped to the prefab's GameObject name. It makes AddatlasObjList analyse
        /// each UI name only once.
        /// </summary>
        public Hashtable _atlasObjList;
        /// <summary>
        /// Its values are cast to string by outPutDrawCallLog, one table row per entry.
        /// </summary>
        private readonly Hashtable DrawCallList;
        /// <summary>
        /// Runs only when a timing flag is set. The first call for a UI name records it and
        /// analyses the atlases that its Images use; later calls for the same name do nothing.
        /// </summary>
        public void AddatlasObjList(GameObject item, UIDefine.Name name)
        {
            if (IsPrintUIStopWatch == false && IsPrintScneStopWatch == false) return;

            if (!_atlasObjList.ContainsKey(name.ToString()))
            {
                _atlasObjList.Add(name.ToString(), item.name);
                GetObjAtlas(item, name); //获取UI对象依赖的图集
            }
        }

        private readonly Dictionary<StopWatchType, Stopwatch> _stopwatchDict;

        private readonly Dictionary<string, Stopwatch> _singleStepStopWatches;
        /// <summary>
        /// Finds the distinct atlases used by the active Images under target. It logs and stores a
        /// summary line and records the atlas list in that UI's report. Images whose sprite name
        /// does not parse as a SpriteId are skipped, and a SpriteId with no table row logs an error
        /// and is skipped.
        /// </summary>
        public void GetObjAtlas(GameObject target, UIDefine.Name name)
        {
            Image[] images = target.GetComponentsInChildren<Image>();
            List<string> atliasNameList = new List<string>();
            foreach (var item in images)
            {
                if (item.sprite == null)
                    continue;
                if (string.IsNullOrEmpty(item.sprite.name))
                    continue;
                SpriteId spriteId = StringUtils.ToEnum(item.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                {
                    TableTemplateSprite table = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                    if (null == table)
                    {
                        LogError("找不到图集", spriteId);
                        continue;
                    }
                    //按照图集的path分割
                    //get the part of AtlasResourcePath
                    //e.g	Textures/atlas/base/atlas_static.spriteatlas	(Assets/Resources/Textures/atlas/base/atlas_static.spriteatlas)
                    string AtlasNameString = table.AtlasResourcePath.Split('/')[2];
                    if (!atliasNameList.Contains(AtlasNameString))
                    {
                        atliasNameList.Add(AtlasNameString);
                    }
                }
            }
            string atliasNameListString = string.Empty;
            foreach (var atlasName in atliasNameList)
            {
                // Each name is prefixed with "+++", so ["base","ui"] becomes "+++base+++ui".
                atliasNameListString = atliasNameListString + "+++" + atlasName;
            }
            string logactiveAtlas = "预设体名字:" + target + "图集数量:" + atliasNameList.Count + "图集的名字:" + atliasNameListString;

            _watchLogList.Add(logactiveAtlas);

            KeyValuePair<Type, GameObject> pair;
            // A missing UI definition only logs an error here. Unlike PrintWatch, it still goes on
            // to record the report.
            if (!UIDefine.NameDefineDict.TryGetValue(name, out pair))
            {
                LogError(name, "没有定义类型");
            }
            StopWatchPrefabPerReport pre = null;
            if (_reports.TryGetValue(name.ToString(), out pre))
            {
                pre.AtliasNameList = atliasNameList;
                pre.AtlasCount = atliasNameList.Count;
                pre.GameObjectName = target.name;
            }
            else
            {
                pre = new StopWatchPrefabPerReport();
                pre.GameObjectName = target.name;
                pre.AtliasNameList = atliasNameList;
                pre.AtlasCount = atliasNameList.Count;
                _reports.Add(name.ToString(), pre);
            }

            LogWarning(logactiveAtlas);
        }
        /// <summary>
        /// Writes the collected timing lines to watchLog.txt and the per-UI reports to
        /// watchLog.csv, then the FPS samples. The two writes have separate try blocks, so a
        /// failure in the first does not stop the second. SaveFpsData runs outside both.
        /// </summary>
        public void outPutStopWatchLog()
        {
            try
            {
                FileUtils.WriteAllLines(PathUtils.CombinePath(new string[]
                {
                _watchLogPath,
                _watchLogName + ".txt"
                }), this._watchLogList.ToArray());
                // Printed at Error level, so the output path shows up even when lower levels are
                // filtered.
                LogError("watchLogPath == ", _watchLogPath);
            }
            catch (IOException e)
            {
                LogException(e);
            }
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(StopWatchPrefabPerReport.GetFileHead());
                foreach (KeyValuePair<string, StopWatchPrefabPerReport> current in _reports)
                {
                    stringBuilder.AppendLine(current.Value.GetFileContent());
                }
                FileUtils.WriteAllText(_watchLogPath + _watchLogName + ".csv", stringBuilder.ToString());
            }
            catch (IOException e)
            {
                LogException(e);
            }
            this.SaveFpsData();
        }
        /// <summary>
        /// Writes tab-separated rows under a fixed header. The catch covers every exception,
        /// including a failed cast when a value is not a string.
        /// </summary>
        public void outPutDrawCallLog()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("预设体名字\tsetPassCalls\tTotal DrawCall\tBatch\tStatic Batch DC\tStatic Batch\tDynamicBatch DC\tDynamicBatch\tTri\tVer\tAnimationsCout");
                foreach (DictionaryEntry dictionaryEntry in DrawCallList)
                {
                    stringBuilder.AppendLine((string)dictionaryEntry.Value);
                }
                FileUtils.WriteAllText(_watchLogPath + "DrawCallList.csv", stringBuilder.ToString());
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }
        /// <summary>
        /// Lists every SpriteId in the sprite table and loads every prefab under
        /// Resources/Prefabs/UIs, including inactive children. It maps each used SpriteId to the
        /// prefabs that show it, writes that mapping to SpriteName.csv, and writes the table
        /// sprites no prefab used to SpriteNotUse.csv.
        /// </summary>
        public void SpriteCollectionAllData()
        {
            List<SpriteId> allSpriteLst = new List<SpriteId>();
            {
                int tableCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateSprite>();
                for (int i = 0; i < tableCount; i++)
                {
                    SpriteId spriteId = StringUtils.ToEnum(
                        ManagerMediator.DataManager.GetTableDataByLine<TableTemplateSprite>(i).SpriteName,
                        TypeUtils.GetEnumInvalid<SpriteId>());
                    if (spriteId == TypeUtils.GetEnumInvalid<SpriteId>())
                    {
                        continue;
                    }
                    allSpriteLst.Add(spriteId);
                }
            }

            Dictionary<string, List<string>> spriteNameOwnPerfabs = new Dictionary<string, List<string>>();
            var prefabFilesWithFullPath = PathUtils.GetFilesInDirectory(
                PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab", true);
            if (null == prefabFilesWithFullPath || prefabFilesWithFullPath.Count <= 0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (string _prefab in prefabFilesWithFullPath)
            {
                var path = PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(_prefab));
                // Resources.Load takes a path relative to Resources without an extension, hence
                // the two conversions. Anything that is not a GameObject is skipped.
                GameObject gameObject = Resources.Load(path) as GameObject;
                if (gameObject == null)
                {
                    continue;
                }
                Image[] images = gameObject.GetComponentsInChildren<Image>(true);
                foreach (var image in images)
                {
                    if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
                    {
                        SpriteId spriteId = StringUtils.ToEnum(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                        if (spriteId == TypeUtils.GetEnumInvalid<SpriteId>())
                        {
                            continue;
                        }
                        //have a *.prefab-------s.name(sprite) -------- * mapping of spriteId
                        //put mapping into spriteNameOwnPerfabs
                        List<string> fileNames = null;
                        // The prefab name is added once per sprite even when several Images in
                        // that prefab use it.
                        if (spriteNameOwnPerfabs.TryGetValue(spriteId.ToString(), out fileNames))
                        {
                            if (!fileNames.Contains(gameObject.name))
                            {
                                fileNames.Add(gameObject.name);
                            }
                        }
                        else
                        {
                            fileNames = new List<string>() { gameObject.name };
                            spriteNameOwnPerfabs.Add(spriteId.ToString(), fileNames);
                        }
                        //go to find  sprite file whether be used or not 
                        if (allSpriteLst.Contains(spriteId))
                        {
                            // List.Remove drops only the first match, so a SpriteId that appears
                            // twice in the table would still be reported as unused once.
                            allSpriteLst.Remove(spriteId);
                        }

                    }
                }
            }
            StringBuilder notUseStrExcel = new StringBuilder();
            notUseStrExcel.AppendLine("所属图集\t图片名字\t预设体总数\t预设体名字\t");
            foreach (var strname in spriteNameOwnPerfabs)
            {
                // Keys were produced by SpriteId.ToString, so parsing them back recovers the same
                // id for the table lookup.
                SpriteId spriteId = StringUtils.ToEnum(strname.Key, TypeUtils.GetEnumInvalid<SpriteId>());
                TableTemplateSprite table = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                if (null == table)
                {
                    LogError("找不到图集", spriteId);
                    continue;
                }
                //get the part of AtlasResourcePath
                //e.g	Textures/atlas/base/atlas_static.spriteatlas	(Assets/Resources/Textures/atlas/base/atlas_static.spriteatlas)
                string AtlasNameString = table.AtlasResourcePath.Split('/')[2];
                string line = AtlasNameString + "\t" + strname.Key + "\t" + strname.Value.Count;
                foreach (var prefabName in strname.Value)
                {
                    line += "\t" + prefabName;
                }
                notUseStrExcel.AppendLine(line);
            }
            FileUtils.WriteAllText(_watchLogPath + "SpriteName.csv", notUseStrExcel.ToString());

            notUseStrExcel = new StringBuilder();
            if (allSpriteLst.Count > 0)
            {
                // The count header is followed by one id per line. When every sprite is used the
                // file is still written, but empty.
                string tempNotUseStr = allSpriteLst.Count + "个尚未使用的图片\t";
                foreach (var spriteId in allSpriteLst)
                {
                    tempNotUseStr = tempNotUseStr + "\n" + spriteId.ToString();
                }
                notUseStrExcel.AppendLine(tempNotUseStr);
            }
            FileUtils.WriteAllText(_watchLogPath + "SpriteNotUse.csv", notUseStrExcel.ToString());
        }
        /// <summary>
        /// Stores the sample and the seconds since combat start only while PlayCombatStatus is
        /// true. Samples from earlier combats stay in the lists.
        /// </summary>
        public void AddFPSData(float fps)
        {
            if (PlayCombatStatus)
            {
                _playCombatFpsData.Add(fps);
                _palyComboatFpsTime.Add(Time.time - _oldTime);
            }
        }
        /// <summary>
        /// Setting true records Time.time as the zero point for sample times. Setting false stops
        /// collection but does not clear the collected data.
        /// </summary>
        public bool PlayCombatStatus
        {
            get { return _PlayCombatStatus; }
            set
            {
                _PlayCombatStatus = value;
                if (_PlayCombatStatus)
                {
                    _oldTime = Time.time;
                }
            }
        }
        /// <summary>
        /// Static and public, so any code can move the zero point used by AddFPSData.
        /// </summary>
        public static float _oldTime = 0;
        /// <summary>
        /// Writes the samples newest first, because the loop walks the lists backwards. Returns
        /// without writing when no sample exists, and does not clear the lists.
        /// </summary>
        public void SaveFpsData()
        {
            if (_playCombatFpsData.Count <= 0) return;
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("本帧时间\t帧率\n");
            for (int i = _playCombatFpsData.Count - 1; i > -1; --i)
            {
                stringBuilder.Append(_palyComboatFpsTime[i] + "\t" + _playCombatFpsData[i] + "\n");
            }
            FileUtils.WriteAllText(_watchLogPath + "playCombatFpsData.csv", stringBuilder.ToString());
        }
        /// <summary>
        /// Like SpriteCollectionAllData but keyed by atlas, the third segment of the sprite's atlas
        /// path, and writes AtlasName.csv. It passes no includeInactive argument, so Images on
        /// inactive children of a prefab are not counted.
        /// </summary>
        public void AtlasCollectionAllData()
        {

            Dictionary<string, List<string>> spriteNameOwnPerfabs = new Dictionary<string, List<string>>();
            var prefabFilesWithFullPath = PathUtils.GetFilesInDirectory(
                 PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab", true);
            if (null == prefabFilesWithFullPath || prefabFilesWithFullPath.Count <= 0)
            {
                LogError("一个预设都没找到");
                return;
            }
            foreach (string _prefab in prefabFilesWithFullPath)
            {
                var path = PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(_prefab));

                GameObject gameObject = Resources.Load(path) as GameObject;
                if (gameObject == null)
                {
                    continue;
                }
                Image[] images = gameObject.GetComponentsInChildren<Image>();
                foreach (var image in images)
                {
                    if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
                    {
                        SpriteId spriteId = StringUtils.ToEnum(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                        if (spriteId == TypeUtils.GetEnumInvalid<SpriteId>())
                        {
                            continue;
                        }
                        //have a *.prefab-------s.name(sprite) -------- * mapping of spriteId
                        //put mapping into spriteNameOwnPerfabs
                        TableTemplateSprite table = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                        if (null == table)
                        {
                            LogError("找不到图集", spriteId);
                            continue;
                        }
                        //get the part of AtlasResourcePath
                        //e.g	Textures/atlas/base/atlas_static.spriteatlas	(Assets/Resources/Textures/atlas/base/atlas_static.spriteatlas)
                        string AtlasNameString = table.AtlasResourcePath.Split('/')[2];
                        List<string> fileNames = null;
                        // Each atlas lists each prefab once, however many of that prefab's Images
                        // draw from the atlas.
                        if (spriteNameOwnPerfabs.TryGetValue(AtlasNameString, out fileNames))
                        {
                            if (!fileNames.Contains(gameObject.name))
                            {
                                fileNames.Add(gameObject.name);
                            }
                        }
                        else
                        {
                            fileNames = new List<string>() { gameObject.name };
                            spriteNameOwnPerfabs.Add(AtlasNameString, fileNames);
                        }
                    }
                }
            }
            StringBuilder notUseStrExcel = new StringBuilder();
            notUseStrExcel.AppendLine("图片名字\t预设体总数\t预设体名字\t");
            foreach (var strname in spriteNameOwnPerfabs)
            {
                string line = strname.Key + "\t" + strname.Value.Count;
                foreach (var prefabName in strname.Value)
                {
                    line += "\t" + prefabName;
                }
                notUseStrExcel.AppendLine(line);
            }
            FileUtils.WriteAllText(_watchLogPath + "AtlasName.csv", notUseStrExcel.ToString());
        }
    }
}
