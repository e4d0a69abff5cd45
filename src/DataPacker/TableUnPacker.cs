/*
 * Decodes the bundle bytes as UTF-8, drops a leading byte-order mark and walks the text line by
 * line. Each "#" line opens a new table, and every other line becomes a row of string-pool
 * indices. TableNames and TableContents grow together, so the same position in each describes one
 * table, and StringCache holds the strings those indices point to. UnpackAll clears all of this
 * first, so calling it again rebuilds the same result from the stored bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DataPacker
{
    // Reads one table bundle: UTF-8 text, "#name" starts a table, every other non-blank line is a row of
    // tab-separated cells (column 0 = row id). Cells are interned into one string pool shared by the bundle.
    public class TableUnPacker
    {
        private readonly byte[] _data;
        /// <summary>
        /// Maps each pooled string to its position in StringCache; Intern always updates both
        /// together.
        /// </summary>
        private readonly Dictionary<string, ushort> _stringIndex = new Dictionary<string, ushort>();

        public List<string> StringCache { get; } = new List<string>();
        public List<string> TableNames { get; } = new List<string>();
        public List<List<List<ushort>>> TableContents { get; } = new List<List<List<ushort>>>();
        public int TableCount { get { return TableNames.Count; } }

        public TableUnPacker(byte[] data)
        {
            // A null array is read as an empty bundle, which yields no tables and a pool holding
            // only the empty string.
            _data = data ?? new byte[0];
        }

        public void UnpackAll()
        {
            StringCache.Clear();
            _stringIndex.Clear();
            TableNames.Clear();
            TableContents.Clear();
            // Interning the empty string first fixes every empty cell at index 0.
            Intern(string.Empty);

            List<List<ushort>> rows = null;
            foreach (var rawLine in Encoding.UTF8.GetString(_data).TrimStart('\uFEFF').Split('\n'))
            {
                var line = rawLine.TrimEnd('\r');
                // Whitespace-only lines are skipped, but the "#" test looks at the untrimmed line,
                // so "  #Items" is read as a row.
                if (line.Trim().Length == 0)
                    continue;
                if (line[0] == '#')
                {
                    TableNames.Add(line.Substring(1).Trim());
                    TableContents.Add(rows = new List<List<ushort>>());
                    continue;
                }
                if (rows == null)
                    throw new InvalidDataException("table row before the first #table line: " + line);

                // Split keeps empty cells, so "5\t\tx" gives three cells and the middle one maps
                // to index 0.
                var cells = line.Split('\t');
                var row = new List<ushort>(cells.Length);
                foreach (var cell in cells)
                    row.Add(Intern(cell));
                rows.Add(row);
            }
        }

        private ushort Intern(string value)
        {
            ushort index;
            if (_stringIndex.TryGetValue(value, out index))
                return index;
            // Indices run from 0 to 65535, so the pool throws only when a new string arrives while
            // it already holds 65536 entries.
            if (StringCache.Count > ushort.MaxValue)
                throw new InvalidDataException("more than 65536 distinct strings in one table bundle");
            index = (ushort)StringCache.Count;
            StringCache.Add(value);
            _stringIndex.Add(value, index);
            return index;
        }
    }
}
