/*
 * Table-backed array of strings with an ordinal, element-by-element equality check against a plain
 * string array.
 */
using System;

namespace com.bribevex.Common
{
	/// <summary>
	/// 字符串数组
	/// </summary>
	public class StringDataArray : TableDataArray<StringDataArrayElement>
	{
		public StringDataArray(int maxCount)
			: base(maxCount)
		{
		}

		public bool IsEqual(String[] values)
		{
			// An empty array and a null input count as equal. Otherwise lengths must match, so a
			// null input against a non-empty array is unequal.
			if (Count > 0 || values != null)
			{
				if (values == null || Count != values.Length)
				{
					return false;
				}
			}

			for (var i = Count - 1; i >= 0; i--)
			{
				if (String.Compare(Elements[i].Param, values[i], StringComparison.Ordinal) != 0)
				{
					return false;
				}
			}

			return true;
		}
	}
}
