/*
 * Row with columns TemplateId, Num, Day, Desc and Icon. Day is read as a string, and Icon passes
 * the value from TypeUtils.GetEnumInvalid for SpriteId to Parse.
 */
namespace com.bribevex.Common
{
	public class TableTemplatePhoneSign : TableTemplateBase
	{
	    public int Num;
	    public string Day;
	    public string Desc;
        public SpriteId Icon;

		public TableTemplatePhoneSign( int lineIndex ) : base( lineIndex )
		{
		}

		public override void MapData( ITableSerializer s )
		{
            base.MapData( s );
			s.Parse( LineIndex, ref Num );
			s.Parse( LineIndex, ref Day );
			s.Parse( LineIndex, ref Desc );
            s.Parse( LineIndex, ref Icon, TypeUtils.GetEnumInvalid<SpriteId>() );
		}

		public override void PostImportData()
        {}
	}
}
