/*
 * Row of the rank_list table; its name, time and tip text columns are read after the base columns.
 */
namespace com.bribevex.Common
{
    // Table: rank_list (dividend screen recruit list).
    public class TableTemplateRankList : TableTemplateBase
    {
        public string name;
        public string getTime;
        public string getTip;

        public TableTemplateRankList(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // The Parse calls run in column order, so reordering these lines reads the wrong
            // cells.
            s.Parse(LineIndex, ref name);
            s.Parse(LineIndex, ref getTime);
            s.Parse(LineIndex, ref getTip);
        }
    }
}
