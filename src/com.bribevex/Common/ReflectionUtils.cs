/*
 * Creates instances through Activator.CreateInstance, matching a public or non-public instance
 * constructor to the given arguments; a null argument array selects the parameterless constructor.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class ReflectionUtils
    {
        private const BindingFlags ConstructorFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object New(Type type)
        {
            return New(type, null);
        }

        // 按参数调用匹配的构造函数, 包括非公有的构造函数; 失败时记录错误并返回 null
        public static object New(Type type, object[] args)
        {
            if (type == null)
            {
                return null;
            }
            try
            {
                return Activator.CreateInstance(type, ConstructorFlags, null, args ?? Array.Empty<object>(), null);
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown inside the constructor in
                // TargetInvocationException, so the inner exception is logged when there is one.
                Debug.LogError("ReflectionUtils.New " + type + " failed: " + (e.InnerException ?? e));
                return null;
            }
        }
    }
}
