/*
 * Row type that maps a server error code to its display text; MapData reads the base columns and
 * then Content.
 */
namespace com.bribevex.Common
{
    // Table: wrong_text_dict. Id = server error code.
    public class TableTemplateWrongTextDict : TableTemplateBase
    {
        public string Content;

        public TableTemplateWrongTextDict(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Content);
        }
    }
}
