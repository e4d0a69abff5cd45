using com.bribevex.Common;

namespace com.bribevex.Activity
{
    // Table: kai_fu_hao_li (registered in TableLoader; no column is read by the code, so the row holds its id only)
    public class TableTemplateDailyTask : TableTemplateBase
    {
        public TableTemplateDailyTask(int lineIndex)
            : base(lineIndex)
        {
        }
    }
}
