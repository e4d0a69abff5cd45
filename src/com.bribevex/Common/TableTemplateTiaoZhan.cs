/*
 * Weighted row with columns TemplateId, ItemId, Count and Weight. PostImportData adds each row's
 * Weight into the static WeightTotal shared by all rows of this type.
 */
namespace com.bribevex.Common
{
	public class TableTemplateTiaoZhan : TableTemplateBase
	{
		public int ItemId;
		public float Count;
		public int Weight;
		public static int WeightTotal = 0;

		public TableTemplateTiaoZhan(int lineIndex) : base(lineIndex)
		{
		}

		public override void MapData(ITableSerializer s)
		{
			base.MapData(s);
			s.Parse(LineIndex, ref ItemId);
			s.Parse(LineIndex, ref Count);
			s.Parse(LineIndex, ref Weight);
		}

		public override void PostImportData()
		{
			WeightTotal += Weight;
		}
	}
}
