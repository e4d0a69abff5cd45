/*
 * Keeps entries in a SortedDictionary for lookup and ordered enumeration, and fills the two
 * serialized lists only around serialization: OnBeforeSerialize rewrites the lists from the
 * dictionary in key order, and OnAfterDeserialize rebuilds the dictionary from them. Between those
 * callbacks the lists are stale, so entries must be read and written through the dictionary
 * members, never through _keys or _vals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    // 按键排序的字典, 可经 JsonUtility 序列化: 存为两个等长列表 {"_keys":[...],"_vals":[...]}
    [Serializable]
    public class QuickSerializableSortedDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>, ISerializationCallbackReceiver
    {
        [SerializeField]
        private List<TKey> _keys = new List<TKey>();

        [SerializeField]
        private List<TValue> _vals = new List<TValue>();

        private readonly SortedDictionary<TKey, TValue> _dict = new SortedDictionary<TKey, TValue>();

        public int Count
        {
            get { return _dict.Count; }
        }

        public TValue this[TKey key]
        {
            // The getter throws KeyNotFoundException for an absent key; the setter adds or
            // overwrites.
            get { return _dict[key]; }
            set { _dict[key] = value; }
        }

        public void Add(TKey key, TValue value)
        {
            // Throws on a duplicate key, unlike the indexer.
            _dict.Add(key, value);
        }

        public bool Remove(TKey key)
        {
            return _dict.Remove(key);
        }

        public bool ContainsKey(TKey key)
        {
            return _dict.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _dict.TryGetValue(key, out value);
        }

        /// <summary>
        /// Returns the struct enumerator so foreach over this type avoids boxing; the interface
        /// versions below box it.
        /// </summary>
        public SortedDictionary<TKey, TValue>.Enumerator GetEnumerator()
        {
            return _dict.GetEnumerator();
        }

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void OnBeforeSerialize()
        {
            _keys.Clear();
            _vals.Clear();
            foreach (var pair in _dict)
            {
                _keys.Add(pair.Key);
                _vals.Add(pair.Value);
            }
        }

        // 键为 null 或多出的键值被忽略, 重复的键取最后一个
        public void OnAfterDeserialize()
        {
            _dict.Clear();
            if (_keys == null || _vals == null)
            {
                return;
            }
            // Example: keys [1,2,3] with vals [a,b] rebuild {1:a, 2:b}.
            for (int i = 0, count = Math.Min(_keys.Count, _vals.Count); i < count; i++)
            {
                if (_keys[i] != null)
                {
                    _dict[_keys[i]] = _vals[i];
                }
            }
        }
    }
}
