/*
 * Row type for effects. It reads an id string and a display name, then hands the rest of the row
 * to the embedded EffectDatabase. EnumString returns the id and Comment returns the name.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Table: Effect.xls
    /// </summary>
    public class TableTemplateEffect : TableTemplateBase, ITableTemplateEnum
    {
        public readonly SDK.EffectDatabase EffectDatabaseValue = new SDK.EffectDatabase();
        public TableTemplateEffect(int lineIndex)
            : base(lineIndex)
        {

        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _effectIdString);
            s.Parse(LineIndex, ref _name);

            // Must follow the two string reads, because it continues consuming columns from the
            // same row.
            EffectDatabaseValue.MapData(s, LineIndex);
        }
        public string EnumString
        {
            get
            {
                return _effectIdString;
            }
        }
        public string Comment
        {
            get
            {
                return _name;
            }
        }
        private string _effectIdString;
        private string _name;
    }
}
