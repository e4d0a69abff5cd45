// Stand-in for Wintellect.PowerCollections' MultiDictionary<TKey, TValue> (PowerCollections library): several values per key.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// The indexer gives a read-only copy of a key's values, unlike PowerCollections, where the
    /// returned collection is a live view that can change the dictionary.
    /// </summary>
    public class MultiDictionary<TKey, TValue>
    {
        readonly Dictionary<TKey, List<TValue>> m_Map = new Dictionary<TKey, List<TValue>>();
        readonly bool m_AllowDuplicateValues;

        public MultiDictionary(bool allowDuplicateValues) { m_AllowDuplicateValues = allowDuplicateValues; }

        // A read-only view of the key's values; empty (never null) for an unknown key.
        public ICollection<TValue> this[TKey key] => m_Map.TryGetValue(key, out var values) ? values.AsReadOnly() : (ICollection<TValue>)new TValue[0];

        public void Add(TKey key, TValue value)
        {
            if (!m_Map.TryGetValue(key, out var values)) m_Map.Add(key, values = new List<TValue>());
            if (m_AllowDuplicateValues || !values.Contains(value)) values.Add(value);
        }

        public bool Remove(TKey key) => m_Map.Remove(key);

        public bool Remove(TKey key, TValue value)
        {
            if (!m_Map.TryGetValue(key, out var values) || !values.Remove(value)) return false;
            if (values.Count == 0) m_Map.Remove(key);
            return true;
        }

        public bool ContainsKey(TKey key) => m_Map.ContainsKey(key);
        public bool Contains(TKey key, TValue value) => m_Map.TryGetValue(key, out var values) && values.Contains(value);
        public void Clear() { m_Map.Clear(); }
    }
}
