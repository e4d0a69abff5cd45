namespace com.bribevex.Common
{
    // Table: language. One text column per LanguageType, in enum order (zh-Hans, zh-Hant, en).
    public class TableTemplateLanguage : TableTemplateBase
    {
        private readonly string[] _contents = new string[LanguageManager.LanguageTypeCount];

        public TableTemplateLanguage(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            // Columns are read in LanguageType order, so slot i holds the text for the language
            // whose enum value is i.
            for (int i = 0; i < _contents.Length; i++)
            {
                s.Parse(LineIndex, ref _contents[i]);
            }
        }

        // An empty cell falls back to Simplified Chinese.
        public string GetContent(LanguageType languageType)
        {
            int i = (int)languageType;
            // A type outside the array also falls back to column 0.
            return i >= 0 && i < _contents.Length && !string.IsNullOrEmpty(_contents[i]) ? _contents[i] : _contents[0];
        }
    }
}
