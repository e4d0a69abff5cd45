/*
 * Table array of open-time entries that may carry a weekday. It can be read from a row or
 * converted from a TimeSpanOfDayArray.
 */
namespace com.bribevex.Common
{
	/// <summary>
	/// 开启时间段数组
	/// </summary>
	public class WeekTimeSpanOfDayArray : TableDataArray<WeekTimeSpanOfDayArrayElement>
	{
		public WeekTimeSpanOfDayArray(int maxCount)
			: base(maxCount)
		{
		}

		public WeekTimeSpanOfDayArray(TimeSpanOfDayArray timeSpanOfDayArray)
			: base(timeSpanOfDayArray.Count)
		{
			foreach (var timeSpanOfDayArrayElement in timeSpanOfDayArray.Elements)
			{
				Elements.Add(new WeekTimeSpanOfDayArrayElement()
				{
					IsWeek = false,
					TimeSpan = timeSpanOfDayArrayElement.TimeSpan
				});
			}
		}
	}
}
