/*
 * Row type for chat emojis. It reads an icon string and then an escape-character string, in that
 * column order, after the base fields.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// Table: chat_emoji.xls
    /// </summary>
    public class TableTemplateChatEmoji : TableTemplateBase
    {
        public string Icon;
        public string EscapeChar;
        public TableTemplateChatEmoji(int lineIndex)
            : base(lineIndex)
        {

        }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Icon);
            s.Parse(LineIndex, ref EscapeChar);
        }
    }
}
