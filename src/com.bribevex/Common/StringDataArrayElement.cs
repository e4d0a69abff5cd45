/*
 * Table-array element that holds one string column, where a null or empty value marks an empty
 * slot.
 */
using System;

namespace com.bribevex.Common
{
	/// <summary>
	/// 字符串数组中的元素
	/// </summary>
	public class StringDataArrayElement :
		ITableDataArrayElement
	{
		/// <summary>
		/// 参数
		/// </summary>
		public String Param;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			s.Parse(lineIndex, ref Param);
		}

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			s.SkipField(lineIndex);
		}

		public bool Valid => (!string.IsNullOrEmpty(Param));
	}
}
