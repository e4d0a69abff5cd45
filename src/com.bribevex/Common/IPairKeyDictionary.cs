using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    /// <summary>
    /// 二元键索引Dictionary
    /// 便于索引一些只能通过合并Key访问的数据
    /// 主要的策划表的IData生成器就是基于这个容器的模板进行export的C#代码
    /// </summary>
    public interface IPairKeyDictionary<TKey1, TKey2, TValue>
    {
        /// <summary>
        /// 这个接口可以将另外一个字典拷贝到本身内部
        /// </summary>
        /// <param name="propDic"></param>
        void AddAll(IPairKeyDictionary<TKey1, TKey2, TValue> propDic);

        /// <summary>
        /// 双索引
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns>索引到的结果</returns>
        TValue this[TKey1 key1, TKey2 key2] { get; }

        /// <summary>
        /// 返回所有Key对
        /// </summary>
        ICollection<Pair<TKey1, TKey2>> Keys { get; }

        /// <summary>
        /// The indexer returns TValue with no found flag; TryGetValue tells a missing pair apart
        /// from a default value.
        /// </summary>
        bool TryGetValue(TKey1 k1, TKey2 k2, out TValue value);

        void Add(TKey1 k1, TKey2 k2, TValue value);

        /// <summary>
        /// Removal needs both keys; there is no call that drops all entries for one key.
        /// </summary>
        bool Remove(TKey1 k1, TKey2 k2);
    }
}
