namespace com.bribevex.Common
{
    // Table: item. Id = item id (1 gold, 2 red packet, 3 colour ball, 4 bomb, 5/6 chips).
    public class TableTemplateItem : TableTemplateBase
    {
        public SpriteId BigSpriteId;

        public TableTemplateItem(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref BigSpriteId, TypeUtils.GetEnumInvalid<SpriteId>());
        }
    }
}
