/*
 * Row type for message box definitions; MapData reads the base columns and then eight columns in
 * field order, so the reads must stay in step with the table's column layout.
 */
using com.bribevex.Context.UI;

namespace com.bribevex.Common
{
    // Table: message_box. Id = (int)MessageBoxDictType; UIName = the box UI to open (UIDefine.Name member name).
    public class TableTemplateMessageBox : TableTemplateBase
    {
        public string Title;
        public string Content1;
        public string Content2;
        public string WarningContent;
        public string ConfirmText;
        public string CancelText;
        public bool IsClose;
        public UIDefine.Name UIName;

        public TableTemplateMessageBox(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref Title);
            s.Parse(LineIndex, ref Content1);
            s.Parse(LineIndex, ref Content2);
            s.Parse(LineIndex, ref WarningContent);
            s.Parse(LineIndex, ref ConfirmText);
            s.Parse(LineIndex, ref CancelText);
            s.Parse(LineIndex, ref IsClose);
            // Unlike the other columns, this enum read gives Parse UIDefine.Name.MessageBox as an
            // extra argument.
            s.Parse(LineIndex, ref UIName, UIDefine.Name.MessageBox);
        }
    }
}
