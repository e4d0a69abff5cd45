// Stand-in for Wintellect.PowerCollections' Set<T> (PowerCollections library): an unordered set of unique items.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class Set<T>
    {
        readonly HashSet<T> m_Items = new HashSet<T>();

        public int Count => m_Items.Count;

        public bool Add(T item) => m_Items.Add(item);
        public bool Contains(T item) => m_Items.Contains(item);
        public void Clear() { m_Items.Clear(); }

        public IEnumerator<T> GetEnumerator() => m_Items.GetEnumerator();
    }
}
