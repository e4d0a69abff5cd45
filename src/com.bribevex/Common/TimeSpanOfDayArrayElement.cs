/*
 * Table-array element that reads one time string and parses it into TimeSpan. An empty string
 * marks the slot invalid, and TimeSpan is then left as it was.
 */
using System;

namespace com.bribevex.Common
{
	/// <summary>
	/// 时间段数组中的元素
	/// </summary>
	public class TimeSpanOfDayArrayElement : ITableDataArrayElement
	{
		/// <summary>
		/// 时间字符串
		/// </summary>
		public string TimeStr;

		/// <summary>
		/// 时间段
		/// </summary>
		public TimeSpan TimeSpan;

		public void MapData(ITableSerializer s, int lineIndex)
		{
			TimeStr = string.Empty;
			s.Parse(lineIndex, ref TimeStr);
			if (string.IsNullOrEmpty(TimeStr))
			{
				Valid = false;
				return;
			}

			Valid = true;
			// TimeSpan.Parse throws on a malformed string, and TableDataArray.MapData catches that
			// and skips the remaining slots. For example, "08:30" yields 8 hours 30 minutes.
			TimeSpan = TimeSpan.Parse(TimeStr);
		}

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			s.SkipField(lineIndex);
		}

		public bool Valid { get; set; }
	}
}
