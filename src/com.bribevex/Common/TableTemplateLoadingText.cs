/*
 * Row type for loading hints. It skips a title column, then reads the hint text id; Hint resolves
 * that id through LanguageManager on each access.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Table: loading_text.xls
    /// </summary>
    public class TableTemplateLoadingText : TableTemplateBase
    {
        public int HintId;

        public string Hint { get { return LanguageManager.ToContent(HintId); } }

        public TableTemplateLoadingText(int lineIndex)
            : base(lineIndex)
        {

        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.SkipField(LineIndex);// hintTitle
            s.Parse(LineIndex, ref HintId);
        }

        public override void PostImportData()
        {
        }
    }
}
