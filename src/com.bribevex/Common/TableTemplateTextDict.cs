namespace com.bribevex.Common
{
    // Table: text_dict. Id = (int)TextDictType; Text is a string.Format pattern ({0}, {1} ...).
    public class TableTemplateTextDict : TableTemplateBase
    {
        public string Text;

        public TableTemplateTextDict(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Text);
        }
    }
}
