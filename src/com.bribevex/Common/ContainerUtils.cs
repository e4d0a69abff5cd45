/*
 * Small collection helpers that tolerate null input. First, ForEach and Resize are extension
 * methods; ToArray and Last are called as static methods.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public static class ContainerUtils
    {
        public static T[] ToArray<T>(IEnumerable<T> source)
        {
            // A null source gives null rather than an empty array.
            return source == null ? null : new List<T>(source).ToArray();
        }

        // 第一个元素, 空集合时为默认值
        public static T First<T>(this IEnumerable<T> source)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    return item;
                }
            }
            return default(T);
        }

        // 最后一个元素, 空集合时为默认值
        public static T Last<T>(IList<T> list)
        {
            return list == null || list.Count == 0 ? default(T) : list[list.Count - 1];
        }

        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            if (array == null || action == null)
            {
                return;
            }
            for (int i = 0; i < array.Length; i++)
            {
                action(array[i]);
            }
        }

        // 调整长度: 多出的截掉, 不足的用 create() 补齐
        public static void Resize<T>(this List<T> list, int count, Func<T> create)
        {
            // count must not be negative. With 5 items, Resize(3) drops the last two, and
            // Resize(7) appends two from create, or default(T) when create is null.
            if (list.Count > count)
            {
                list.RemoveRange(count, list.Count - count);
            }
            while (list.Count < count)
            {
                list.Add(create != null ? create() : default(T));
            }
        }
    }
}
