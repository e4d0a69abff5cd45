/*
 * Table-array element that holds a single integer column, where the value -1 marks an empty slot.
 */
namespace com.bribevex.Common
{
	/// <summary>
	/// 单一整数参数数组中的元素
	/// </summary>
	public class IntDataArrayElement : ITableDataArrayElement
	{
		/// <summary>
		/// 参数
		/// </summary>
		public int Param;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			s.Parse(lineIndex, ref Param);
		}

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			s.SkipField(lineIndex);
		}

		/// <summary>
		/// With TableDataArray's default stop-after-invalid mode, a -1 here ends the array and the
		/// remaining slots are skipped.
		/// </summary>
		public bool Valid => (-1 != Param);
	}
}
