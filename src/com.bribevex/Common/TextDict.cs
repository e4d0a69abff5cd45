/*
 * Caches text_dict rows in a dictionary keyed by TextDictType; ReInit rebuilds it from the loaded
 * table, and a later row overwrites an earlier one with the same id. Until ReInit has run, every
 * GetString call logs an error and returns the enum name.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 文本字典: text_dict表中按TextDictType取文本, 有参数时格式化
    /// </summary>
    public class TextDict
    {
        private readonly Dictionary<TextDictType, string> _texts = new Dictionary<TextDictType, string>();

        public void ReInit()
        {
            _texts.Clear();
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTextDict>(row => _texts[(TextDictType)row.TemplateId] = row.Text);
        }

        public string GetString(TextDictType type, params object[] args)
        {
            string text;
            if (!_texts.TryGetValue(type, out text))
            {
                LogManager.LogError("TextDict: no text for ", type);
                return type.ToString();
            }
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }
    }
}
