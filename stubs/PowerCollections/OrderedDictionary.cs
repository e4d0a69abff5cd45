// Stand-in for Wintellect.PowerCollections' OrderedDictionary<TKey, TValue> (PowerCollections library): a dictionary kept sorted by key.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class OrderedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        // TableLoader adds rows as KeyValuePairs (duplicate keys throw, as with Add(key, value)).
        public void Add(KeyValuePair<TKey, TValue> item) { Add(item.Key, item.Value); }
    }
}
