/*
 * Row type for a channel table: MapData reads the base columns, then the English name and the log
 * upload URI, in that column order.
 */
namespace com.bribevex.Common
{
    // Table: channel. Id = (int)Channel = ChannelConfig.ChannelID.
    public class TableTemplateChannel : TableTemplateBase
    {
        public string ChannelEnglishName;
        public string LogUploadURI;

        public TableTemplateChannel(int lineIndex)
            : base(lineIndex)
        {
        }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref ChannelEnglishName);
            s.Parse(LineIndex, ref LogUploadURI);
        }
    }
}
