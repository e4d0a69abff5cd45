namespace com.bribevex.Common
{
    // Table: voice (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateVoice : TableTemplateBase
    {
        public TableTemplateVoice(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
