/*
 * Base for one table row. It stores the row's line index and parses TemplateId as the first
 * column. Subclasses call base.MapData first and then read their own columns in order, and
 * PostImportData runs after import as an optional per-row hook.
 */
namespace com.bribevex.Common
{
	public abstract class TableTemplateBase :
		ITableTemplateBase, IData
	{
		int _templateId = 0;
		int _lineIndex;
		public int TemplateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}
		public int LineIndex
		{
			get { return _lineIndex; }
		}

		protected TableTemplateBase( int lineIndex )
		{
			_lineIndex = lineIndex;
		}

		public virtual void MapData( ITableSerializer s )
		{
			s.Parse( LineIndex, ref _templateId );
		}

		public virtual void PostImportData()
		{
		}
	}
}
