/*
 * Table-array element with two integer columns, First then Second.
 */
namespace com.bribevex.Common
{
	/// <summary>
	/// 两个整数参数数组中的元素
	/// </summary>
	public class TwoIntDataArrayElement : ITableDataArrayElement
	{
		/// <summary>
		/// 第一个参数
		/// </summary>
		public int First;

		/// <summary>
		/// 第二个参数
		/// </summary>
		public int Second;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			s.Parse(lineIndex, ref First);
			s.Parse(lineIndex, ref Second);
		}

		/// <summary>
		/// The slot is invalid if either value is -1. For example, (5, -1) is dropped.
		/// </summary>
		public bool Valid => !(-1 == First || -1 == Second);

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			s.SkipField(lineIndex);
			// Two skips match the two columns MapData reads.
			s.SkipField(lineIndex);
		}
	}
}
