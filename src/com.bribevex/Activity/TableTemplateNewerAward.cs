/*
 * Maps one row of the newcomer award table onto typed fields, after the base class maps its own.
 */
using com.bribevex.Common;

namespace com.bribevex.Activity
{
    // Table: chou_jiang (newcomer award). Group = round; Discription = format with {0} = TargetValue;
    // CompleteType 1 = watch videos, 2 = share.
    public class TableTemplateNewerAward : TableTemplateBase
    {
        public int Group;
        public string Name;
        public float Price;
        public string Discription;
        public int TargetValue;
        public SpriteId IconName;
        public int CompleteType;

        public TableTemplateNewerAward(int lineIndex)
            : base(lineIndex)
        {
        }

        /// <summary>
        /// Each Parse call receives only the line index, so columns are taken in call order; moving
        /// one call shifts every later field onto the wrong column.
        /// </summary>
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Group);
            s.Parse(LineIndex, ref Name);
            s.Parse(LineIndex, ref Price);
            s.Parse(LineIndex, ref Discription);
            s.Parse(LineIndex, ref TargetValue);
            s.Parse(LineIndex, ref IconName, TypeUtils.GetEnumInvalid<SpriteId>());
            s.Parse(LineIndex, ref CompleteType);
        }
    }
}
