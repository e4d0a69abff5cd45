/*
 * Reads typed field values out of a table whose cells are stored as ushort indices into a shared
 * string list, so each cell's text is looked up in _stringCashe rather than held per cell. Each
 * row keeps its own column cursor in _currentColumns. CheckRow resets a row's cursor to 0 and
 * checks the row's width against row 0. Each Parse call then reads the cell under the cursor,
 * converts it and moves the cursor on by one, and SkipField moves it without reading. Callers must
 * call CheckRow first and then read fields in column order. Conversion errors are logged, not
 * thrown, and empty cells turn into per-type defaults.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    public class TableSerializer : ITableSerializer
    {
        /// <summary>
        /// Used only to label log messages.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Stored by reference from the constructor, not copied. Each cell is an index into
        /// _stringCashe. Row 0 sets the expected column count, and column 0 of each row is read as
        /// that row's id for log messages.
        /// </summary>
        private readonly List<List<ushort>> _fieldStrings;
        /// <summary>
        /// Shared string list indexed by cell values. Because cells are ushort, only its first
        /// 65536 entries can be addressed.
        /// </summary>
        private readonly List<string> _stringCashe;
        /// <summary>
        /// For each row, the index of the next column to read. Every read or skip on that row
        /// advances it.
        /// </summary>
        private int[] _currentColumns;

        public int RowCount
        {
            // A null table counts as zero rows rather than throwing.
            get { return _fieldStrings == null ? 0 : _fieldStrings.Count; }
        }

        private int ColumnCount
        {
            // Width is taken from row 0 only. It is 0 when the table is null, has no rows, or row
            // 0 is null.
            get { return _fieldStrings == null || _fieldStrings.Count <= 0 || _fieldStrings[0] == null ? 0 : _fieldStrings[0].Count; }
        }

        public TableSerializer(string fileName, List<List<ushort>> tableContent, List<string> stringCashe)
        {
            _fileName = fileName;
            _fieldStrings = tableContent;
            // The cursor array is sized once here from the current row count. Rows added to
            // tableContent afterwards have no cursor slot, and reading them would index past the
            // array.
            _currentColumns = new int[RowCount];
            _stringCashe = stringCashe;
        }

        /// <summary>
        /// Every Parse overload forwards to the matching private Set, which fills value from the
        /// cell under the row's cursor and advances it. Returning this lets a row be read as one
        /// chain, for example s.Parse(i, ref id).Parse(i, ref name).
        /// </summary>
        public ITableSerializer Parse(int lineIndex, ref int value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref uint value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref bool value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref long value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref ulong value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref int[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector2 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector3 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector4 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        /// <summary>
        /// Only r, g and b are written. The alpha channel keeps whatever the caller's variable
        /// already held.
        /// </summary>
        public ITableSerializer Parse(int lineIndex, ref Color value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        /// <summary>
        /// Only enum types are parsed. For any other T, value becomes defualtEnumValue and the
        /// column is still consumed.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            Set<T>(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Each '|'-separated piece is parsed as an enum member. See the private Set&lt;T&gt; for
        /// the empty-cell and non-enum cases.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            Set<T>(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Consumes one column without reading it, so that later Parse calls on the row stay
        /// aligned with their columns.
        /// </summary>
        public void SkipField(int lineIndex)
        {
            EndParseColumn(lineIndex);
        }

        public bool CheckRow(int lineIndex)
        {
            // An out-of-range row is logged and rejected before any cursor is touched.
            if (lineIndex < 0 || lineIndex >= _fieldStrings.Count)
            {
                LogManager.LogError("table[", _fileName, "] _fieldStrings[", lineIndex, "][", 0, "], max row count[", _fieldStrings.Count, "]");
                return false;
            }

            // The cursor is reset before the width check, so calling CheckRow again lets a row be
            // read from column 0 again.
            _currentColumns[lineIndex] = 0;

            // A row narrower or wider than row 0 is rejected. Its cursor is left at 1, and the
            // caller is expected not to parse it.
            if (_fieldStrings[lineIndex].Count != ColumnCount)
            {
                LogManager.LogError("table[", _fileName, "] row[", lineIndex, "], column count[", _fieldStrings[lineIndex].Count, "], max column count[", ColumnCount, "]");
                EndParseColumn(lineIndex);
                return false;
            }
            return true;
        }

        private bool PreSetCheckEmpty(int lineIndex, ref string subString)
        {
            // The cursor is checked against both row 0's width and this row's own width. Without
            // CheckRow, a row may differ from row 0 and would otherwise index out of range.
            if (_currentColumns[lineIndex] < 0 || _currentColumns[lineIndex] >= ColumnCount || _currentColumns[lineIndex] >= _fieldStrings[lineIndex].Count)
            {
                LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] line[", lineIndex, "], column[", _currentColumns[lineIndex], "], max column count[", ColumnCount, "]");
                return false;
            }

            // Two-step lookup: the row's cell holds an index, and that index selects the text in
            // the shared string list.
            subString = _stringCashe[_fieldStrings[lineIndex][_currentColumns[lineIndex]]];
            // An empty or null cell is not logged here. Each caller assigns its own default
            // instead.
            if (string.IsNullOrEmpty(subString))
                return false;

            return true;
        }

        private void Set(int lineIndex, ref int value)
        {
            // If a conversion throws, the caller's variable keeps its previous value, because
            // assignment happens only after the conversion returns.
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // An empty cell or out-of-range cursor yields -1 for int fields.
                    value = -1;
                    return;
                }
                value = StringUtils.ToInt(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                // Runs on every exit path, including the early return and after an exception, so
                // each call consumes exactly one column.
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref uint value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // An empty cell yields uint.MaxValue for unsigned fields, not 0.
                    value = uint.MaxValue;
                    return;
                }
                value = StringUtils.ToUInt(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref bool value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Bool is the only scalar that logs an empty cell as an error. It then reads
                    // it as false.
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] string:", subString);
                    value = false;
                    return;
                }

                value = StringUtils.ToBool(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref long value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Empty cells read as 0 for long fields.
                    value = 0;
                    return;
                }
                value = StringUtils.ToLong(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref ulong value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Empty cells read as 0 for ulong fields.
                    value = 0;
                    return;
                }
                value = StringUtils.ToULong(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    // Empty cells read as 0 for float fields.
                    value = 0;
                    return;
                }
                value = StringUtils.ToFloat(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref double value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = 0;
                    return;
                }
                value = StringUtils.ToFloat(subString);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref string value)
        {
            try
            {
                // The caller's variable is passed straight through, so the cached text lands in it
                // with no conversion. On an empty or out-of-range cell it is then reset to
                // string.Empty.
                if (!PreSetCheckEmpty(lineIndex, ref value))
                {
                    value = string.Empty;
                    return;
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref string[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new string[0];
                    return;
                }
                // Pieces are separated by '|'. For example, "a|b|c" gives three items, and "a||c"
                // keeps an empty middle item.
                value = subString.Split("|".ToCharArray());
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref int[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new int[0];
                    return;
                }
                // The whole cell is handed to StringUtils with the same '|' separator used by the
                // other array readers.
                value = StringUtils.ToIntArray(subString, "|");
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float[] value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new float[0];
                    return;
                }

                var splitStrings = subString.Split("|".ToCharArray());

                // The array is assigned to the caller before the loop. If a ToFloat call throws
                // part way, value holds the entries parsed so far, with zeros after them.
                value = new float[splitStrings.Length];
                for (int i = 0, splitStringsLength = splitStrings.Length; i < splitStringsLength; i++)
                {
                    // An empty piece, as in "1||2", is logged but still passed to ToFloat. The
                    // number stored for it depends on that helper.
                    if (string.IsNullOrEmpty(splitStrings[i]))
                    {
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }
                    value[i] = StringUtils.ToFloat(splitStrings[i]);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector2 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector2.zero;
                    return;
                }

                var splitStrings = subString.Split("|".ToCharArray());
                // Exactly two pieces are needed. For example, "1.5|2" gives (1.5, 2), while
                // "1|2|3" gives three pieces, so it is logged and read as zero.
                if (2 != splitStrings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector2 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector2.zero;
                    return;
                }

                value = new Vector2(StringUtils.ToFloat(splitStrings[0]), StringUtils.ToFloat(splitStrings[1]));
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector3 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector3.zero;
                    return;
                }

                var splitStrings = subString.Split("|".ToCharArray());
                // Exactly three pieces are needed. Any other count is logged and leaves the vector
                // at zero.
                if (3 != splitStrings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector3 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector3.zero;
                    return;
                }

                value = new Vector3(StringUtils.ToFloat(splitStrings[0]), StringUtils.ToFloat(splitStrings[1]), StringUtils.ToFloat(splitStrings[2]));
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Vector4 value)
        {
            try
            {
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = Vector4.zero;
                    return;
                }

                var splitStrings = subString.Split("|".ToCharArray());
                // Exactly four pieces are needed. Any other count is logged and leaves the vector
                // at zero.
                if (4 != splitStrings.Length)
                {
                    LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " is not a Vector4 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector4.zero;
                    return;
                }

                value = new Vector4(StringUtils.ToFloat(splitStrings[0]), StringUtils.ToFloat(splitStrings[1]), StringUtils.ToFloat(splitStrings[2]), StringUtils.ToFloat(splitStrings[3]));
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref Color value)
        {
            try
            {
                // The Vector3 reader consumes the column itself. That is why this method has no
                // finally block: it would otherwise advance the cursor twice. An empty or
                // malformed cell leaves rgb at zero.
                Vector3 rgb = Vector3.one;
                Set(lineIndex, ref rgb); //convert 0-255 to 0-1
                // All three channels are scaled by the same factor before being copied into the
                // colour.
                rgb *= Global.ColorConverter;
                value.r = rgb.x;
                value.g = rgb.y;
                value.b = rgb.z;
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
        }

        private void Set<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            try
            {
                // The default is stored first, so every early return and any exception leave value
                // at the default.
                value = defualtEnumValue;

                // For non-enum T the cell is never read, but the finally block still advances the
                // cursor.
                if (!typeof(T).IsEnum)
                    return;

                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    return;
                }

                // StringUtils receives the default as its fallback for text that names no member.
                value = StringUtils.ToEnum<T>(subString, defualtEnumValue);
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            try
            {
                // The empty check comes before the enum check. An empty cell gives an empty array
                // for any T, while a filled cell with a non-enum T leaves the caller's array
                // unchanged.
                string subString = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref subString))
                {
                    value = new T[0];
                    return;
                }

                if (!typeof(T).IsEnum)
                    return;

                // The cell is split on '|', giving one array slot per piece.
                var splits = subString.Split("|".ToCharArray());
                value = new T[splits.Length];
                for (int i = 0, splitsLength = splits.Length; i < splitsLength; i++)
                {
                    // Each slot starts at the default. An empty piece is logged and keeps it, so
                    // "A||B" gives [A, default, B].
                    value[i] = defualtEnumValue;
                    if (string.IsNullOrEmpty(splits[i]))
                    {
                        LogManager.LogError("table[", _fileName, "] id[", GetRowId(lineIndex), " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }
                    else
                    {
                        value[i] = StringUtils.ToEnum<T>(splits[i], defualtEnumValue);
                    }
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException("table[", _fileName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "] because of ", exception);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// Only increments. The bound is checked by the next PreSetCheckEmpty, so advancing past
        /// the last column is harmless until a further read.
        /// </summary>
        private void EndParseColumn(int lineIndex)
        {
            _currentColumns[lineIndex]++;
        }

        private int GetRowId(int lineIndex)
        {
            // Out-of-range or missing rows report id -1 in log text instead of throwing.
            if (_fieldStrings == null || lineIndex < 0 || lineIndex >= RowCount)
            {
                return -1;
            }
            // Column 0 of the row is parsed as an int. Its result is used only inside log
            // messages.
            return StringUtils.ToInt(_stringCashe[_fieldStrings[lineIndex][0]]);
        }
    }
}
