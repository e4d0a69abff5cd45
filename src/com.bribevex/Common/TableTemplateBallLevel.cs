/*
 * Row type for ball levels, holding one experience value read after the base fields.
 * PostImportData is overridden to do nothing.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Table: ball_level.xls
    /// </summary>
    public class TableTemplateBallLevel : TableTemplateBase
    {
        public int BallExp;
        public TableTemplateBallLevel(int lineIndex)
            : base(lineIndex)
        {

        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref BallExp);
        }

        public override void PostImportData()
        {
        }
    }
}
