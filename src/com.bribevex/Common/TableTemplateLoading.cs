namespace com.bribevex.Common
{
    // Table: loading (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateLoading : TableTemplateBase
    {
        public TableTemplateLoading(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
