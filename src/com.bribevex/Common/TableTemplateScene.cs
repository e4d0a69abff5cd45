namespace com.bribevex.Common
{
    // Table: scene (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateScene : TableTemplateBase
    {
        public TableTemplateScene(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
