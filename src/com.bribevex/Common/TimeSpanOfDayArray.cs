/*
 * Table array of time-of-day entries. It can be read from a row or built from an existing list, in
 * which case its width equals the list length.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
	/// <summary>
	/// 时间段数组
	/// </summary>
	public class TimeSpanOfDayArray : TableDataArray<TimeSpanOfDayArrayElement>
	{
		public TimeSpanOfDayArray(int maxCount)
			: base(maxCount)
		{
		}

		public TimeSpanOfDayArray(List<TimeSpanOfDayArrayElement> elements)
			: base(elements)
		{
		}
	}
}
