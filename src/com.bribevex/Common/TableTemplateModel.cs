namespace com.bribevex.Common
{
    // Table: model (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateModel : TableTemplateBase
    {
        public TableTemplateModel(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
