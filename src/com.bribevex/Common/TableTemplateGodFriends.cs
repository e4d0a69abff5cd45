/*
 * Row type for character entries, plus static data that groups rows for display in lines of three.
 * MapData reads type, name, character and description ids, then two sayings, each with a text id
 * and an audio id. ProcessingData must run after the table is loaded. It groups rows by Type, then
 * flattens the groups into GodFriendsTemplates, padding each group with -1 to a multiple of three.
 * It also records where each group starts.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// Table: god_friends.xls
    /// </summary>
    public class TableTemplateGodFriends : TableTemplateBase
    {
        public string Type;
        public int TypeNameId;
        public string TypeName { get { return LanguageManager.ToContent(TypeNameId); } }

        public string RenWu;
        public int RenWuNameId;
        public string RenWuName { get { return LanguageManager.ToContent(RenWuNameId); } }

        public int RenWuDescId;
        public string RenWuDesc { get { return LanguageManager.ToContent(RenWuDescId); } }

        /// <summary>
        /// Sets both the array sizes and the loop count, so it must match the number of saying
        /// column groups in the table.
        /// </summary>
        private const int MaxSayCount = 2;
        private const int MaxPerLine = 3;
        /// <summary>
        /// Arrays are allocated at construction so Parse can write into their elements by ref.
        /// </summary>
        public int[] SaySomemthingId = new int[MaxSayCount];
        public AudioId[] SaySomemthingAudionId = new AudioId[MaxSayCount];

        public TableTemplateGodFriends(int lineIndex)
            : base(lineIndex)
        {

        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Type);
            s.SkipField(LineIndex);// typeTitle
            s.Parse(LineIndex, ref TypeNameId);

            s.Parse(LineIndex, ref RenWu);
            s.SkipField(LineIndex);// renWuTitle
            s.Parse(LineIndex, ref RenWuNameId);
            s.SkipField(LineIndex);// descTitle
            s.Parse(LineIndex, ref RenWuDescId);

            // Each pass consumes three columns: a skipped title, the text id and the audio id.
            for (int i = 0; i < MaxSayCount; i++)
            {
                s.SkipField(LineIndex);// SaySomething_Title
                s.Parse(LineIndex, ref SaySomemthingId[i]);
                s.Parse(LineIndex, ref SaySomemthingAudionId[i], TypeUtils.GetEnumInvalid<AudioId>());
            }
        }

        public override void PostImportData()
        {
        }

        /// <summary>
        /// Flattened Id list for display; -1 marks an empty padding slot.
        /// </summary>
        public static readonly List<int> GodFriendsTemplates = new List<int>();
        public static readonly Dictionary<string, List<TableTemplateGodFriends>> GodFriendsDic = new Dictionary<string, List<TableTemplateGodFriends>>();
        /// <summary>
        /// Start index of each type's block within GodFriendsTemplates.
        /// </summary>
        public static readonly Dictionary<string, int> GodFriendsTypeShowTitleIndexDic = new Dictionary<string, int>();
        /// <summary>
        /// 处理数据
        /// </summary>
        public static void ProcessingData()
        {
            GodFriendsDic.Clear();
            GodFriendsTemplates.Clear();
            GodFriendsTypeShowTitleIndexDic.Clear();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateGodFriends>((template) =>
            {
                if (!GodFriendsDic.ContainsKey(template.Type))
                {
                    GodFriendsDic.Add(template.Type, new List<TableTemplateGodFriends>());
                }
                GodFriendsDic[template.Type].Add(template);
            },null);


            foreach (var keyValue in GodFriendsDic)
            {
                if (!GodFriendsTypeShowTitleIndexDic.ContainsKey(keyValue.Key))
                {
                    // The index is the list length before the group is appended. Because earlier
                    // blocks are padded, every block starts at a multiple of three.
                    GodFriendsTypeShowTitleIndexDic.Add(keyValue.Key, GodFriendsTemplates.Count);
                }
                List<TableTemplateGodFriends> GodFriendsList = keyValue.Value;
                foreach (var tableGodTemplate in GodFriendsList)
                {
                    GodFriendsTemplates.Add(tableGodTemplate.TemplateId);
                }
                // Example: 4 rows give 3 - 4 % 3 = 2 pads, for 6 entries. 3 rows give 3 - 0 = 3,
                // which fails the check below, so no padding is added.
                int addcount = MaxPerLine - GodFriendsList.Count%MaxPerLine;
                if (addcount < MaxPerLine)
                {
                    for (var j = 0; j < addcount; j++)
                    {
                        GodFriendsTemplates.Add(-1);
                    }
                }
            }
        }
    }
}
