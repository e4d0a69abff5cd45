/*
 * Reflection helpers for type names and enums; two private generic static classes cache per-type
 * results, so each name or invalid value is computed once per T on first use and then reused.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public static class TypeUtils
    {
        // 不含命名空间的类型名, 嵌套类型带上外层类型 (如 "AudioManager.AudioTypeSource.AudioType"), 以免同名嵌套类型混淆
        public static string GetTypeNameWithoutNamespace(Type type)
        {
            if (type == null)
            {
                return string.Empty;
            }
            // A generic parameter reports its generic type as DeclaringType, so it is excluded to
            // avoid that prefix; generic type names keep their backtick form, such as "List`1".
            return type.IsNested && !type.IsGenericParameter ? GetTypeNameWithoutNamespace(type.DeclaringType) + "." + type.Name : type.Name;
        }

        public static string GetTypeNameWithoutNamespace<T>()
        {
            return TypeName<T>.Value;
        }

        // 枚举名 -> 枚举值(装箱)
        public static SortedDictionary<string, object> GetEnumSortedDictionary<T>()
        {
            var type = typeof(T);
            // Ordinal comparison sorts by character code, so "B" comes before "a" whatever the
            // culture.
            var dict = new SortedDictionary<string, object>(StringComparer.Ordinal);
            foreach (var name in Enum.GetNames(type))
            {
                // Enum.Parse by name yields the member; aliases share a value but appear under
                // each of their names.
                dict[name] = Enum.Parse(type, name);
            }
            return dict;
        }

        public static bool IsEnumDefined<T>(this T value) where T : struct, Enum
        {
            return Enum.IsDefined(typeof(T), value);
        }

        // 名为 Invalid 的成员, 没有时取一个枚举未定义的值 (-1 起往下找)
        public static T GetEnumInvalid<T>() where T : struct, Enum
        {
            return EnumInvalid<T>.Value;
        }

        public static int GetEnumCount<T>() where T : struct, Enum
        {
            return Enum.GetNames(typeof(T)).Length;
        }

        private static class TypeName<T>
        {
            public static readonly string Value = GetTypeNameWithoutNamespace(typeof(T));
        }

        private static class EnumInvalid<T> where T : struct, Enum
        {
            public static readonly T Value = Find();

            private static T Find()
            {
                var type = typeof(T);
                if (Enum.IsDefined(type, Global.InvalidEnumName))
                {
                    return (T)Enum.Parse(type, Global.InvalidEnumName);
                }
                long value = -1;
                // Example: for an enum that defines -1 and -2 but neither -3 nor Invalid, the
                // search returns -3.
                while (Enum.IsDefined(type, Enum.ToObject(type, value)))
                {
                    --value;
                }
                return (T)Enum.ToObject(type, value);
            }
        }
    }
}
