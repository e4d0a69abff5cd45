/*
 * Weighted reward row with columns TemplateId, ItemType, Count and Weight. After import, each row
 * adds its Weight to the static WeightTotle shared by all rows. For example, rows weighted 10, 30
 * and 60 give a total of 100.
 */
using System;

namespace com.bribevex.Common
{
	public class TableTemplateMyRedPacketLuck : TableTemplateBase
	{
	    public String ItemType;
	    public float Count;
	    public int Weight;
	    public static int WeightTotle = 0;

		public TableTemplateMyRedPacketLuck( int lineIndex ) : base( lineIndex )
		{
		}

		public override void MapData( ITableSerializer s )
		{
            base.MapData( s );
			s.Parse( LineIndex, ref ItemType );
			s.Parse( LineIndex, ref Count );
			s.Parse( LineIndex, ref Weight );
		}

		public override void PostImportData()
		{
            // WeightTotle starts at 0 and only grows here, so its value depends on how many times
            // rows are imported.
            WeightTotle += Weight;
		}
	}
}
