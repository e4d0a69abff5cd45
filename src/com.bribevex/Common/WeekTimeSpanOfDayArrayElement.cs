/*
 * Table-array element read from two columns: a weekday integer, then a time string parsed into
 * TimeSpan. Entries read this way are flagged IsWeek.
 */
using System;

namespace com.bribevex.Common
{
	/// <summary>
	/// 开启时间段数组中的元素
	/// </summary>
	public class WeekTimeSpanOfDayArrayElement : ITableDataArrayElement
	{
		/// <summary>
		/// 是否是配置星期开启时间
		/// </summary>
		public bool IsWeek;

		/// <summary>
		/// 星期几开启
		/// </summary>
		public int WeekDay;

		/// <summary>
		/// 时间段
		/// </summary>
		public TimeSpan TimeSpan;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			IsWeek = true;
			string strTimeSpan = string.Empty;
			// WeekDay is consumed before the time string even when the slot turns out invalid,
			// which keeps both columns read.
			s.Parse(lineIndex, ref WeekDay);
			s.Parse(lineIndex, ref strTimeSpan);
			if (string.IsNullOrEmpty(strTimeSpan))
			{
				Valid = false;
				return;
			}
			Valid = true;
			// TimeSpan.Parse throws on a malformed string, and that ends reading of the whole
			// array in TableDataArray.MapData.
			TimeSpan = TimeSpan.Parse(strTimeSpan);

		}

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			s.SkipField(lineIndex);
			s.SkipField(lineIndex);
		}

		public bool Valid { get; set; }
	}
}
