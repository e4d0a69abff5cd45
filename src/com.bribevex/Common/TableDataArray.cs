/*
 * Fixed-width array column group in a table row, read as _maxCount consecutive element slots. Each
 * element type parses its own fields and reports Valid. Valid elements go into Elements, and
 * invalid ones are dropped. Callers read the result through Count and the null-returning indexer.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
	/// <summary>
	/// 表格数据数组
	/// </summary>
	public class TableDataArray<T> :
		ICloneable
		where T : class, ITableDataArrayElement, new()
	{
		/// <summary>
		/// 元素集
		/// </summary>
		public readonly List<T> Elements = new List<T>();
        private int _maxCount;
        private T _mapElement = new T();

		public TableDataArray(int maxCount)
		{
            _maxCount = maxCount;
		}

		protected TableDataArray(List<T> elements)
		{
			Elements.AddRange(elements);
			_maxCount = Elements.Count;
		}

		public virtual void MapData(ITableSerializer s, int lineIndex, bool isStopAfterInvalid = true)
		{
			// i is post-incremented, so inside the loop it already equals the number of slots
			// consumed so far. For example, with _maxCount 3 and an invalid first slot, i is 1 and
			// j runs over 1 and 2, skipping the two remaining slots.
			var i = 0;
			while (i++ < _maxCount)
			{
				try
				{
					_mapElement.MapData(s, lineIndex);
					if (!_mapElement.Valid)
					{
                        if (isStopAfterInvalid)
                        {
                            for (int j = i; j < _maxCount; j++)
                            {
                                _mapElement.SkipField(s, lineIndex);
                            }
                            return;
                        }
                        // The invalid instance is kept and reused for the next slot, so Count can
                        // end up below _maxCount.
                        continue;
					}
					Elements.Add(_mapElement);
					// A fresh instance is needed because the added one is now owned by Elements.
					_mapElement = new T();
				}
				catch (Exception exception)
				{
					// A parse failure logs the exception and skips the remaining slots, so the
					// reader stays aligned with the columns after this group.
					LogManager.LogException(exception);
                    for (int j = i; j < _maxCount; j++)
                    {
                        _mapElement.SkipField(s, lineIndex);
                    }
                    return;
				}
			}
		}

		public void SkipField(ITableSerializer s, int lineIndex)
		{
			for (var i = 0; i < _maxCount; i++)
			{
				// This skips one field per slot, independent of how many fields the element type
				// reads.
				s.SkipField(lineIndex);
			}
		}

		public int Count => Elements.Count;

		public T this[int index] => ((index < 0 || index >= Elements.Count) ? null : Elements[index]);

		public object Clone()
		{
			// MemberwiseClone copies the reference to Elements, so the clone and the original
			// share one list.
			return MemberwiseClone();
		}

		public TableDataArray<T> AddRangle(TableDataArray<T> tableDataArray)
		{
			// The other array's element instances are appended as they are, and its width is added
			// to this array's width.
			_maxCount += tableDataArray._maxCount;
			Elements.AddRange(tableDataArray.Elements);
			return this;
		}

		public void Clear(int maxCount)
		{
            _maxCount = maxCount;
            Elements.Clear();
		}
	}
}
