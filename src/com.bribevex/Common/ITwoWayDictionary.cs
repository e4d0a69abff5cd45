using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    /// <summary>
    /// 双向索引Key到Int之间的双向的map
    /// 便于查找到对应的Map的Key
    /// 基于上面的索引, 实现对于C#代码中enum类型的string之间的快速转化
    /// </summary>
    public interface ITwoWayDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// 基于Value, 查找到对应的Key
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        bool TryGetKey(TValue value, out TKey key);

        /// <summary>
        /// 是否包含这个Value的对应的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool ContainsValue(TValue value);

        /// <summary>
        /// 删除这个Value对应的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool RemoveValue(TValue value);
    }
}
