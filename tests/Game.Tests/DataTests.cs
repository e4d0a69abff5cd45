/*
 * Tests the data layer: tables and texts loaded once through CommonManager.InitAsync, then row
 * lookups, row counts, lists filled after import, config values, the skipping of a bad row, text
 * formatting, colour tags, Chinese numerals and enum parsing. LoadData shares one loaded state
 * across the tests. Only the first caller points Host.DataFolder at a fresh folder and steps the
 * engine until the load coroutine reports back. Later callers return early because DataManager
 * already reports registration complete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.bribevex.Common;
using DataPacker;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tables and texts: the data layer loaded as CommonManager.InitAsync loads it at start.</summary>
    public class DataTests
    {
        private static void LoadData()
        {
            // The loaded data is process-wide static state, so without this guard a second test
            // would point the data folder elsewhere and load again.
            if (ManagerMediator.DataManager.IsRegisterComplete) return;
            Host.DataFolder = PlayerRun.NewDataFolder();
            var done = false;
            ContextEntranceUtils.StaticStartCoroutine(Load(() => done = true));
            // Steps the engine one frame at a time until the coroutine calls back. The cap of 100
            // frames makes a load that never ends fail the Assert below instead of hanging the
            // run.
            for (int frame = 0; frame < 100 && !done; frame++) Engine.Step();
            Assert.True(done);
        }

        private static System.Collections.IEnumerator Load(Action done)
        {
            // Yielding the InitAsync enumerator makes the coroutine wait for the whole init before
            // done is called.
            yield return Singleton<CommonManager>.Instance.InitAsync();
            done();
        }

        [Fact]
        public void TablesLoadFromTheBundleWithLookupsAndPostImportLists()
        {
            LoadData();
            var data = ManagerMediator.DataManager;
            // Rows are looked up by key: key 2 has Level 5, and the absent key 99 gives null
            // rather than an exception.
            Assert.Equal(5, data.GetTableData<TableTemplateRedPacketLevel>(2).Level);
            Assert.Null(data.GetTableData<TableTemplateRedPacketLevel>(99));
            Assert.Equal(4, data.GetTableRowCount<TableTemplateRedPacketLevel>());
            Assert.Equal(20, data.GetTableLastData<TableTemplateRedPacketLevel>().Level);
            // The post-import list holds the four rows' levels in row order, ending at 20 like
            // GetTableLastData.
            Assert.Equal(new[] { 2, 5, 10, 20 }, TableTemplateRedPacketLevel.RedPacketLevelList);
            Assert.True(ManagerMediator.ConfigManager.IdiomConstantsConfig.BallLevelEXPBase > 0);
            Assert.True(ConfigManager.AppInfoConfig.ExistBundleID(Application.identifier));
            // a package that the app list lacks takes the built-in app info
            var identifier = Host.Identifier;
            // A package missing from the app list must fall back to the built-in app info, which
            // gives 60 here. The finally restores the real identifier so later tests are
            // unaffected.
            Host.Identifier = "com.example.other";
            try
            {
                Assert.Equal(60, ConfigManager.AppInfoConfig.GetAppRedTime());
            }
            finally
            {
                Host.Identifier = identifier;
            }
        }

        [Fact]
        public void ARowWithAWrongCellCountIsLoggedAndSkipped()
        {
            LoadData();
            var errors = new List<string>();
            // Collects only Error-level messages. The handler is removed in the finally so it
            // cannot catch logs from other tests.
            Application.LogCallback onLog = (condition, stack, type) => { if (type == LogType.Error) errors.Add(condition); };
            Application.logMessageReceived += onLog;
            // A private table dictionary keeps this load apart from DataManager's tables.
            var tables = new Dictionary<Type, IDictionary<int, IData>>();
            try
            {
                // A "#name" line opens a table, then each line is one tab-separated row. Row 2 has
                // three cells where the others have two.
                var bundle = "#ball_level\n1\t10\n2\t20\t99\n3\t30\n";
                TableLoader.LoadTables(new TableUnPacker(Encoding.UTF8.GetBytes(bundle)), tables);
            }
            finally
            {
                Application.logMessageReceived -= onLog;
            }
            var table = tables[typeof(TableTemplateBallLevel)];
            // Rows 1 and 3 survive while row 2 is dropped and logged, so one bad row does not stop
            // the rest of the table loading.
            Assert.Equal(new[] { 1, 3 }, table.Keys);
            Assert.Equal(30, ((TableTemplateBallLevel)table[3]).BallExp);
            Assert.NotEmpty(errors);
        }

        [Fact]
        public void TextDictFormatsOnlyWhenGivenArguments()
        {
            LoadData();
            // With an argument the text is formatted. Without one, the {0}/{1} placeholders come
            // back untouched.
            Assert.Equal("当前余额：1.5元", ManagerMediator.TextDict.GetString(TextDictType.CurMoney, 1.5));
            Assert.Equal("观看视频({0}/{1})", ManagerMediator.TextDict.GetString(TextDictType.WatchVideoNumberButton));
        }

        /// <summary>StringUtils: rich-text colour tags and numbers written in Chinese with their units.</summary>
        [Fact]
        public void TextIsColouredAndNumbersAreWrittenWithUnits()
        {
            // The colour (1, 1, 0) is written as the hex tag FFFF00, the same tag
            // StringUtils.Yellow gives.
            Assert.Equal("<color=#FFFF00>a</color>", "a".FormatColor(new Color(1f, 1f, 0f)));
            Assert.Equal("<color=#FFFF00>a</color>", "a".FormatColor(StringUtils.Yellow));
            // The numeral text is compared after Trim, so surrounding spaces do not matter.
            Assert.Equal("一百二十三", StringUtils.ArabNumberToChn(123).Trim());
        }
    
        /// <summary>Table cells are parsed through StringUtils.ToEnum, which caches each enum's names under the type
        /// name TypeUtils gives: two nested enums of the same simple name (the audio table's and the model audio's
        /// AudioType) must not share one cache slot.</summary>
        [Fact]
        public void EnumCellsOfSameNamedNestedEnumsParseEachToItsOwnType()
        {
            // Parses the model-audio enum, then the SDK enum of the same simple name, then the
            // model-audio enum again. The third parse fails if the second overwrote a shared cache
            // slot.
            Assert.Equal(TableTemplateModelAudio.AudioType.Hit, "Hit".ToEnum(TableTemplateModelAudio.AudioType.Idle));
            Assert.Equal(com.bribevex.SDK.Audio.AudioManager.AudioTypeSource.AudioType.Long,
                "Long".ToEnum(com.bribevex.SDK.Audio.AudioManager.AudioTypeSource.AudioType.Short));
            Assert.Equal(TableTemplateModelAudio.AudioType.Die, "Die".ToEnum(TableTemplateModelAudio.AudioType.Idle));
        }
    }
}
