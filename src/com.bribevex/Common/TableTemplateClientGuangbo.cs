/*
 * Row type for client broadcasts, together with a static lookup from broadcast type to row.
 * MapData skips one column, then reads the content text id, channel, priority, client flag, time
 * strings and control flag. InitData must run after the table is loaded: it clears the lookup and
 * rebuilds it by casting each TemplateId to a ClientGuangBoType. AllNet rows are also registered
 * as default channel entries on GuangBoModel. ClearData only empties the lookup.
 */
using System.Collections.Generic;
using com.bribevex.Context.Game.GuangBo;

namespace com.bribevex.Common
{
    /// <summary>
    /// Table: client_guangbo.xls
    /// 客户端广播表
    /// </summary>
    public class TableTemplateClientGuangbo : TableTemplateBase
    {
        public int ContentId;
        /// <summary>
        /// Resolved through LanguageManager on every access, not cached.
        /// </summary>
        public string Content { get { return LanguageManager.ToContent(ContentId); } }
        public GuangBoDefine.GuangBoChannelType GuangBoChannelType;
        public int Priority;
        public bool IsClientGuangBo;
        public string[] GuangBoTimes;
        public bool IsCanControl;

        public static readonly Dictionary<GuangBoDefine.ClientGuangBoType, TableTemplateClientGuangbo> sClientGuangBoDic = new Dictionary<GuangBoDefine.ClientGuangBoType, TableTemplateClientGuangbo>();

        /// <summary>
        /// True once InitData has found at least one row; false again after ClearData.
        /// </summary>
        public static bool IsInitedData
        {
            get { return sClientGuangBoDic.Count > 0; }
        }

        public TableTemplateClientGuangbo(int lineIndex)
            : base(lineIndex)
        {

        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref ContentId);
            s.Parse(LineIndex, ref GuangBoChannelType, TypeUtils.GetEnumInvalid<GuangBoDefine.GuangBoChannelType>());
            s.Parse(LineIndex, ref Priority);
            s.Parse(LineIndex, ref IsClientGuangBo);
            s.Parse(LineIndex, ref GuangBoTimes);
            s.Parse(LineIndex, ref IsCanControl);
        }

        public override void PostImportData()
        {
        }

        public static void InitData()
        {
            sClientGuangBoDic.Clear();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateClientGuangbo>((tableRow) =>
            {
                // The enum value is the row's Id, so row Id 3 becomes ClientGuangBoType 3. Ids are
                // unique within a table because LoadTables drops duplicates, so Add never meets a
                // repeated key here.
                sClientGuangBoDic.Add((GuangBoDefine.ClientGuangBoType)tableRow.TemplateId, tableRow);
                if (tableRow.GuangBoChannelType==GuangBoDefine.GuangBoChannelType.AllNet)
                {
                    Singleton<GuangBoModel>.Instance.DefaultChannelGuangBoInfos.Add(new GuangBoInfo(true, (GuangBoDefine.ClientGuangBoType)tableRow.TemplateId, tableRow.IsCanControl));
                }
                return;
            },null);
        }

        public static void ClearData()
        {
            sClientGuangBoDic.Clear();
        }
    }
}
