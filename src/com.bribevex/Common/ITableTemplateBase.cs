/*
 * A table row template that has an id, the row's line index, and a step that maps its fields from
 * a serializer.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 全局数据模板基类
    /// </summary>
    public interface ITableTemplateBase:IData
    {
        int TemplateId { get; }

        int LineIndex { get; }

        void MapData(ITableSerializer s);
    }
}
