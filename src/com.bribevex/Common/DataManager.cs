/*
 * InitAsync loads the configs, waits one frame, then passes each table bundle to TableLoader,
 * which fills one shared map from row type to rows keyed by id. The update bundle goes first, then
 * the client, public and language bundles; any that are missing are skipped. After logging row
 * counts, it yields the loader's post-import step. Every query method goes through GetTable<T>,
 * keyed by the exact type T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataPacker;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 数据管理: 加载配置与表格(热更表优先, 再读包内表), 按表类型查询表格行
    /// </summary>
    public class DataManager
    {
        private readonly IDictionary<Type, IDictionary<int, IData>> _tables = new Dictionary<Type, IDictionary<int, IData>>();

        public bool IsRegisterComplete { get; set; }

        public ConfigManager ConfigManager { get; } = new ConfigManager();

        public IEnumerator InitAsync()
        {
            ConfigManager.Load();
            // Yielding null waits until the next frame between config loading and table loading.
            yield return null;

            if (File.Exists(PathUtils.UpdateTableDataPath))
            {
                TableLoader.LoadTables(new TableUnPacker(File.ReadAllBytes(PathUtils.UpdateTableDataPath)), _tables);
            }
            foreach (var path in new[] { PathUtils.ClientTableFileResourcePath, PathUtils.PublicTableFileResourcePath, PathUtils.LanguageTableFileResourcePath })
            {
                var asset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(path));
                if (asset != null)
                {
                    TableLoader.LoadTables(new TableUnPacker(asset.bytes), _tables);
                }
            }
            foreach (var table in _tables)
            {
                LogManager.Log("Table loaded: ", TypeUtils.GetTypeNameWithoutNamespace(table.Key), " rows: ", table.Value.Count);
            }
            yield return TableLoader.AllTablePostImportData(_tables);
        }

        public IDictionary<int, IData> GetTable<T>()
        {
            IDictionary<int, IData> table;
            // An unknown type gets a fresh empty dictionary, so queries return null, false or 0,
            // and anything added to it is not kept.
            return _tables.TryGetValue(typeof(T), out table) ? table : new Dictionary<int, IData>();
        }

        public T GetTableData<T>(int id) where T : class
        {
            IData data;
            // A stored row that is not a T comes back as null through the as cast.
            return GetTable<T>().TryGetValue(id, out data) ? data as T : null;
        }

        public bool IsTableContainsRow<T>(int id)
        {
            return GetTable<T>().ContainsKey(id);
        }

        public int GetTableRowCount<T>()
        {
            return GetTable<T>().Count;
        }

        /// <summary>按id升序的第line行</summary>
        public T GetTableDataByLine<T>(int line) where T : class
        {
            // A line out of range, including a negative one, gives null.
            return GetTable<T>().Values.ElementAtOrDefault(line) as T;
        }

        public T GetTableLastData<T>() where T : class
        {
            return GetTable<T>().Values.LastOrDefault() as T;
        }

        public void TableTemplatesForeach<T>(Action<T> action, Func<T, bool> condition = null) where T : class
        {
            // ToList takes a snapshot of the rows, so action can change the table without breaking
            // the loop; rows that are not T are skipped.
            foreach (var data in GetTable<T>().Values.ToList())
            {
                var row = data as T;
                if (row != null && (condition == null || condition(row)))
                {
                    action(row);
                }
            }
        }
    }
}
