/*
 * Two-column table-array element for a drop entry: MatterId, then Prob.
 */
namespace com.bribevex.Common
{
	/// <summary>
	/// 掉落数据
	/// </summary>
	public class TableTemplateDropData : ITableDataArrayElement
	{
		/// <summary>
		/// 物品ID
		/// </summary>
		public int MatterId;

		/// <summary>
		/// 概率
		/// </summary>
		public int Prob;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			s.Parse(lineIndex, ref MatterId);
			s.Parse(lineIndex, ref Prob);
		}

		/// <summary>
		/// Only MatterId decides validity, and a Prob of -1 is kept.
		/// </summary>
		public bool Valid => !(-1 == MatterId);

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			// Two skips keep the reader aligned with the two columns MapData reads.
			s.SkipField(lineIndex);
			s.SkipField(lineIndex);
		}
	}
}
