namespace com.bribevex.Common
{
    // Table: phone_draw_show (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplatePhoneDrawShow : TableTemplateBase
    {
        public TableTemplatePhoneDrawShow(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
