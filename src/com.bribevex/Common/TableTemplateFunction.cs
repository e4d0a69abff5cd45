namespace com.bribevex.Common
{
    // Table: function (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateFunction : TableTemplateBase
    {
        public TableTemplateFunction(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
