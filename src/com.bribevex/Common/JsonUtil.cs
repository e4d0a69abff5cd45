/*
 * Thin wrappers over Unity's JsonUtility that give null or empty results instead of exceptions:
 * import returns null for empty text, a null type or a parse failure, and ToJson returns an empty
 * string for a null object.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    // JSON 读写, 规则同 UnityEngine.JsonUtility ([SerializeField] 私有字段, 可序列化字典经 ISerializationCallbackReceiver)
    public static class JsonUtil
    {
        // 解析失败时记录错误并返回 null
        public static object ImportFromJsonContent(string json, Type type)
        {
            if (string.IsNullOrEmpty(json) || type == null)
            {
                return null;
            }
            try
            {
                return JsonUtility.FromJson(json, type);
            }
            catch (Exception e)
            {
                Debug.LogError("JsonUtil.ImportFromJsonContent " + type.Name + " failed: " + e.Message);
                return null;
            }
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return obj == null ? string.Empty : JsonUtility.ToJson(obj, prettyPrint);
        }
    }
}
