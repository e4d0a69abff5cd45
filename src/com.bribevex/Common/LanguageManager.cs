/*
 * Resolves localized strings by integer id from the TableTemplateLanguage table in the data
 * manager, using one process-wide current language. SwitchLanguage only changes that shared value.
 * Later lookups use the new language, while strings already assigned to Text components stay as
 * they were until they are set again. Every bulk helper and both SetText overloads go through
 * ToContent, so they share its handling of -1 and unknown ids.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DataPacker;
using com.bribevex;
using com.bribevex.Common;

namespace com.bribevex.Common
{
    /// <summary>
    /// 语言管理器
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// 语言枚举
        /// </summary>
        public static LanguageType LanguageType = LanguageType.SimplifiedChinese;

        /// <summary>
        /// 语言种类数量
        /// </summary>
        public static int LanguageTypeCount = TypeUtils.GetEnumCount<LanguageType>();

        #region 切换语言

        /// <summary>
        /// 切换语言
        /// </summary>
        /// <param name="languageType"></param>
        public static void SwitchLanguage(LanguageType languageType)
        {
            // Nothing is refreshed here; callers must reapply any displayed text themselves.
            LanguageType = languageType;
        }

        #endregion

        #region 检查ID是否存在

        /// <summary>
        /// 检查一个标识是否存在
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns>如果存在返回真,不存在返回假.</returns>
        public static bool IsContainsContent(int id)
        {
            // Unlike ToContent, a missing id is logged as an error here.
            if (!ManagerMediator.DataManager.IsTableContainsRow<TableTemplateLanguage>(id))
            {
                LogManager.LogError("TableTemplateLanguage not id: ", id);
                return false;
            }

            return true;
        }

        #endregion

        #region 通过文本标识获取文本

        /// <summary>
        /// 通过文本标识获取文本
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string ToContent(this int id)
        {
            // -1 serves as a no-text id and yields an empty string without a table lookup.
            if (id == -1)
            {
                return "";
            }

            if (!ManagerMediator.DataManager.IsTableContainsRow<TableTemplateLanguage>(id))
            {
                // Unknown ids return a visible marker instead of throwing, e.g. id 42 gives "Not
                // 42", and nothing is logged.
                return "Not " + id;
            }

            // The column is chosen by the current LanguageType at call time, not when the id was
            // stored.
            return ManagerMediator.DataManager.GetTableData<TableTemplateLanguage>(id).GetContent(LanguageType);
        }

        /// <summary>
        /// 获取文本标识获取对应文本数组
        /// </summary>
        /// <param name="id"></param>
        public static string[] ToContentArray(this int id)
        {
            // One entry can hold several strings separated by '|', e.g. "A|B|C" gives three items;
            // -1 gives a single empty string and an unknown id gives the single marker.
            return id.ToContent().Split('|');
        }

        /// <summary>
        /// 通过文本标识数组获取文本数组
        /// </summary>
        /// <param name="ids"></param>
        public static string[] ToContentArray(this int[] ids)
        {
            // The output keeps the input order and length, with one string per id.
            string[] result = new string[ids.Length];

            for (int i = 0; i < ids.Length; i++)
            {
                result[i] = ids[i].ToContent();
            }

            return result;
        }

        /// <summary>
        /// 通过文本标识列表获取文本数组
        /// </summary>
        /// <param name="ids"></param>
        public static string[] ToContentArray(this List<int> ids)
        {
            string[] result = new string[ids.Count];

            for (int i = 0; i < ids.Count; i++)
            {
                result[i] = ids[i].ToContent();
            }

            return result;
        }

        /// <summary>
        /// 通过文本标识列表获取文本列表
        /// </summary>
        /// <param name="ids"></param>
        public static List<string> ToContentList(this List<int> ids)
        {
            // Missing ids still add their marker, so the list has one item per id in input order.
            List<string> result = new List<string>();

            for (int i = 0; i < ids.Count; i++)
            {
                result.Add(ids[i].ToContent());
            }

            return result;
        }

        /// <summary>
        /// 通过文本标识数组获取文本列表
        /// </summary>
        /// <param name="ids"></param>
        public static List<string> ToContentList(this int[] ids)
        {
            // As with the list overload, every id contributes exactly one entry, including -1 and
            // unknown ids.
            List<string> result = new List<string>();
            
            for (int i = 0; i < ids.Length; i++)
            {
                result.Add(ids[i].ToContent());
            }
            
            return result;
        }
        #endregion

        #region 设置Text显示的文本

        /// <summary>
        /// 设置Text显示的文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="id"></param>
        public static void SetText(this Text text, int id)
        {
            // The looked-up string passes through UITextToUnity and then TransformString before it
            // is shown.
            text.text = id.ToContent().UITextToUnity().TransformString();
        }

        /// <summary>
        /// 设置Text显示的文本
        /// </summary>
        /// <param name="text"></param>
        /// <param name="str"></param>
        public static void SetText(this Text text, string str)
        {
            // This applies the same conversion as the id overload, for text that has already been
            // resolved.
            text.text = str.UITextToUnity().TransformString();
        }

        #endregion
    }
}
