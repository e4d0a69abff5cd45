/*
 * Wraps Unity's PlayerPrefs as a singleton that stores int, float and string values and arrays of
 * them. Every typed setter and getter funnels into SetValue or GetValue, which choose the
 * PlayerPrefs call from the runtime type of the value or of the default. Arrays are spread over
 * one key per element, and their length is never stored. Writes flush to disk at once unless
 * isSaveImmediately is false.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 本地存储,可以扩展
    /// </summary>
    public class PlayerPrefsSystem : Singleton<PlayerPrefsSystem>
    {
        /// <summary>
        /// 清除本地存储
        /// </summary>
        public void Clear()
        {
            // Removes every stored key, including all records GameRecord writes through this
            // class.
            UnityEngine.PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Flushes pending PlayerPrefs changes to disk; the setters call it when
            // isSaveImmediately is true.
            UnityEngine.PlayerPrefs.Save();
        }

        /// <summary>
        /// 删除指定key的值
        /// </summary>
        /// <param name="key"></param>
        public void DeletePref(string key)
        {
            UnityEngine.PlayerPrefs.DeleteKey(key);
        }

        /// <summary>
        /// 指定的key是否存在
        /// </summary>
        public bool HasPref(string key)
        {
            return UnityEngine.PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// 设置某一个int值类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetInt(string key, int value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 获得某一个int值类型
        /// </summary>
        /// <param name="key"></param>
        public int GetInt(string key, int defaultValue = -1)
        {
            return GetValue(key, defaultValue);
        }

        /// <summary>
        /// 设置某一个float类型值
        /// </summary>
        public void SetFloat(string key, float value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 获得某一个float类型值
        /// </summary>
        public float GetFloat(string key, float defaultValue = 0f)
        {
            return GetValue(key, defaultValue);
        }

        /// <summary>
        /// 设置某一个string类型的值
        /// </summary>
        public void SetString(string key, string value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 获得某一个string类型的值
        /// </summary>
        public string GetString(string key, string defaultValue = "")
        {
            return GetValue(key, defaultValue);
        }

        /// <summary>
        /// 设置List的值
        /// </summary>
        public void SetValueList(string key, int[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 获得List的值
        /// </summary>
        public int[] GetValueList(string key, int count, int defaultValue = -1)
        {
            // count must match the length that was written, because only the elements are stored;
            // any missing element reads as defaultValue.
            return GetValueArray(key, count, defaultValue);
        }
        
        public void SetValueList(string key, float[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }

        public float[] GetValueList(string key, int count, float defaultValue = 0)
        {
            return GetValueArray(key, count, defaultValue);
        }

        public void SetValueList(string key, string[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }

        public string[] GetValueList(string key, int count, string defaultValue = "")
        {
            return GetValueArray(key, count, defaultValue);
        }

        #region 扩展支持

        /// <summary>
        /// 主存储接口
        /// </summary>
        private void SetValue<T>(string key, T value, bool isSaveImmediately = true)
        {
            // The branch depends on the runtime type, so value must not be null. A type other than
            // int, float or string writes nothing, yet the save below still runs.
            System.Type type = value.GetType();

            if (typeof(int) == type)
            {
                UnityEngine.PlayerPrefs.SetInt(key, (int)(object)value);
            }
            else if (typeof(float) == type)
            {
                UnityEngine.PlayerPrefs.SetFloat(key, (float)(object)value);
            }
            else if (typeof(string) == type)
            {
                UnityEngine.PlayerPrefs.SetString(key, (string)(object)value);
            }

            if (isSaveImmediately)
            {
                Save();
            }
        }

        /// <summary>
        /// 主获取接口
        /// </summary>
        private T GetValue<T>(string key, T defaultValue)
        {
            // The runtime type of defaultValue chooses the branch, and a type outside the three
            // supported ones returns defaultValue unchanged.
            object result = defaultValue;

            System.Type type = defaultValue.GetType();

            if (typeof(int) == type)
            {
                result = UnityEngine.PlayerPrefs.GetInt(key, (int)(object)defaultValue);
            }
            else if (typeof(float) == type)
            {
                result = UnityEngine.PlayerPrefs.GetFloat(key, (float)(object)defaultValue);
            }
            else if (typeof(string) == type)
            {
                result = UnityEngine.PlayerPrefs.GetString(key, defaultValue.ToString());
            }

            return (T)result;
        }

        /// <summary>
        /// 设置数组类型值(泛型支持)
        /// </summary>
        private void SetValueArray<T>(string key, T[] value, bool isSaveImmediately = true)
        {
            if (value == null)
            {
                return;
            }

            for (var i = 0; i < value.Length; i++)
            {
                // Element i goes under the key plus its index, so "score" with {4, 9} writes
                // "score0" = 4 and "score1" = 9. Flushing waits until every element is written. A
                // later, shorter array leaves higher-indexed keys from earlier writes in place.
                SetValue(key + i, value[i], false);
            }

            if (isSaveImmediately)
            {
                Save();
            }
        }

        /// <summary>
        /// 获得数组类型值(泛型支持)
        /// </summary>
        private T[] GetValueArray<T>(string key, int count, T defaultValue)
        {
            // A count of zero or less yields null, not an empty array.
            if (count <= 0)
            {
                return null;
            }

            var list = new T[count];
            for (var i = 0; i < count; i++)
            {
                // Each slot reads its own indexed key, matching how SetValueArray wrote it.
                list[i] = GetValue(key + i, defaultValue);
            }

            return list;
        }

        #endregion
    }
}
