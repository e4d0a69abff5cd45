/*
 * Registers which row type each packed table name maps to, and builds one Id-keyed dictionary of
 * rows per type from an unpacked data set. LoadTables unpacks everything first. For each
 * registered name whose type is not yet in the caller's loadedTables, it creates one template per
 * row by reflection, lets the row read its own fields, and stores it under its TemplateId.
 * AllTablePostImportData must run afterwards as a Unity coroutine over the same dictionary. It
 * calls PostImportData on every row, then reinitializes managers that depend on the tables, with
 * frame yields between steps.
 */
using Wintellect.PowerCollections;
using System.Collections;
using System;
using System.Collections.Generic;
using DataPacker;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class TableLoader
    {
        /// <summary>
        /// Registry from table name in the packed data to row type. Tables whose names are missing
        /// here are ignored by LoadTables. A registered type is built with the row index as its
        /// only constructor argument, and must be an ITableTemplateBase or its rows are logged and
        /// dropped.
        /// </summary>
        public static readonly IDictionary<string, Type> s_TableDefines = new Dictionary<string, Type>
        { { "animation", typeof(TableTemplateAnimation) }
        , { "audio", typeof(TableTemplateAudio) }
        , { "chat_emoji", typeof(TableTemplateChatEmoji) }
        , { "client_guangbo", typeof(TableTemplateClientGuangbo) }
        , { "dian_gu_word", typeof(TableTemplateDianGuWord) }
        , { "effect", typeof(TableTemplateEffect) }
        , { "god_friends", typeof(TableTemplateGodFriends) }
        , { "loading", typeof(TableTemplateLoading) }
        , { "loading_text", typeof(TableTemplateLoadingText) }
        , { "message_box", typeof(TableTemplateMessageBox) }
        , { "model", typeof(TableTemplateModel) }
        , { "model_audio", typeof(TableTemplateModelAudio) }
        , { "scene", typeof(TableTemplateScene) }
        , { "sprite", typeof(TableTemplateSprite) }
        , { "text_dict", typeof(TableTemplateTextDict) }
        , { "voice", typeof(TableTemplateVoice) }
        , { "phone_draw_show", typeof(TableTemplatePhoneDrawShow) }
        , { "wrong_text_dict", typeof(TableTemplateWrongTextDict) }
        , { "ball_level", typeof(TableTemplateBallLevel) }
        , { "channel", typeof(TableTemplateChannel) }
        , { "chou_jiang", typeof(com.bribevex.Activity.TableTemplateNewerAward) }
        , { "function", typeof(TableTemplateFunction) }
        , { "item", typeof(TableTemplateItem) }
        , { "kai_fu_hao_li", typeof(com.bribevex.Activity.TableTemplateDailyTask) }
        , { "language", typeof(TableTemplateLanguage) }
        , { "phone_sign", typeof(TableTemplatePhoneSign) }
        , { "red_packet_level", typeof(TableTemplateRedPacketLevel)}
        , { "zhuan_pan",typeof(TableTemplateZhuanPan) }
        , { "my_red_packet_luck",typeof(TableTemplateMyRedPacketLuck) }
        , { "rank_list",typeof(TableTemplateRankList) }
        };

        /// <summary>
        /// Returns the registry's live key collection, not a snapshot.
        /// </summary>
        public static ICollection<string> AllTableNames
        {
            get
            {
                return s_TableDefines.Keys;
            }
        }

        /// <summary>
        /// An unknown name logs an error and yields null, so callers must handle a null type.
        /// </summary>
        public static Type TableTemplate(string key)
        {
            Type tableTemplate = null;
            if (!s_TableDefines.TryGetValue(key, out tableTemplate))
            {
                LogManager.LogError("find table error");
            }
            return tableTemplate;
        }

        /// <summary>
        /// A null unpacker returns at once, loads nothing and leaves IsRegisterComplete unchanged.
        /// Types already present in loadedTables are skipped, so a second call never replaces
        /// loaded data. A table with zero rows is logged and left out entirely. On repeated Ids the
        /// first row wins: rows with Ids 5, 7, 5 give entries 5 (row 0) and 7, and row 2 is logged
        /// and dropped.
        /// </summary>
        public static void LoadTables(TableUnPacker tableUnPacker, IDictionary<Type, IDictionary<int, IData>> loadedTables)
        {
            LogManager.Log("Begin Load Tables");
            if (tableUnPacker == null)
                return;
            try
            {
                // Must run before TableCount, TableNames, TableContents or StringCache are read,
                // since they are only filled by unpacking.
                tableUnPacker.UnpackAll();

                for (int t = 0; t < tableUnPacker.TableCount; t++)
                {
                    string tableName = tableUnPacker.TableNames[t];
                    if (s_TableDefines.ContainsKey(tableName))
                    {
                        Type tableType = s_TableDefines[tableName];
                        if (!loadedTables.ContainsKey(tableType))
                        {
                            List<List<ushort>> rowData = tableUnPacker.TableContents[t];
                            TableSerializer tableDeserializer = new TableSerializer(tableName, rowData, tableUnPacker.StringCache);
                            if (tableDeserializer.RowCount <= 0)
                            {
                                LogManager.LogError(tableName, ": invalid row count [", tableDeserializer.RowCount, "]");
                                continue;
                            }

                            // The PowerCollections OrderedDictionary keeps keys sorted, so each
                            // table enumerates in TemplateId order rather than row order.
                            var dataDic = new OrderedDictionary<int, IData>();
                            for (int r = 0, c = tableDeserializer.RowCount; r < c; ++r)
                            {
                                if (null != rowData)
                                {
                                    // Rows rejected by CheckRow are skipped without any log.
                                    if (r >= 0 && tableDeserializer.CheckRow(r))
                                    {
                                        if (!s_TableDefines.ContainsKey(tableName))
                                        {
                                            LogManager.LogError("没有注册表格", tableName);
                                            continue;
                                        }
                                        var templateObj = ReflectionUtils.New(
                                            s_TableDefines[tableName], new object[] { r }) as ITableTemplateBase;
                                        if (null == templateObj)
                                        {
                                            LogManager.LogError("没有注册表格", tableName);
                                            continue;
                                        }
                                        // TemplateId is read only after MapData has filled the
                                        // row, so the duplicate check must follow this call.
                                        templateObj.MapData(tableDeserializer);
                                        if (dataDic.ContainsKey(templateObj.TemplateId))
                                        {
                                            LogManager.LogError("表格存在相同Id table :", tableName, "  Id: ", templateObj.TemplateId);
                                            continue;
                                        }
                                        dataDic.Add(new KeyValuePair<int, IData>(templateObj.TemplateId,templateObj));
                                    }
                                }
                            }
                            loadedTables.Add(tableType, dataDic);
                        }
                    }
                }
                // The flag is also set in the catch block, so it ends up true whether or not
                // loading threw. Tables added before an exception stay in loadedTables.
                ManagerMediator.DataManager.IsRegisterComplete = true;
            }
            catch (Exception e)
            {
                ManagerMediator.DataManager.IsRegisterComplete = true;
                LogManager.LogError(e);
            }
        }

        /// <summary>
        /// Does nothing outside play mode. Every row's PostImportData runs before any manager below
        /// is reinitialized, so those managers see the fully post-processed tables.
        /// </summary>
        public static IEnumerator AllTablePostImportData(IDictionary<Type, IDictionary<int, IData>> loadedTables)
        {
            if (Application.isPlaying)
            {
                foreach (var subDict in loadedTables)
                {
                    foreach (var data in subDict.Value)
                    {
                        data.Value.PostImportData();
                    }
                }
                ManagerMediator.TextDict.ReInit();
                // Each yield resumes on a later frame, spreading the remaining steps over several
                // frames.
                yield return null;
                ManagerMediator.DailyRefreshTimeManager.OnLoadTable();
                yield return null;
                ManagerMediator.CentreServerDailyRefreshTimeManager.OnLoadTable();
                yield return null;
                TableTemplateSprite.CalcSpriteIndex();
                // Copies the config flag into the log manager only after tables and config have
                // been processed.
                Singleton<LogManager>.Instance.DebugLogInReleaseBuild = ManagerMediator.ConfigManager.ClientConfig.DebugLogInReleaseBuild;
                yield return null;
            }
        }
    }
}
