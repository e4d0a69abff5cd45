namespace com.bribevex.Common
{
    /// <summary>
    /// 全局模板数组内部的成员的接口
    /// 如果有类似的需要, 可以考虑在其他地方复用这个代码
    /// </summary>
    public interface ITableDataArrayElement
    {
        /// <summary>
        /// 对表的任意字段进行MapData, 如果失败会报错
        /// </summary>
        /// <param name="s"></param>
        /// <param name="lineIndex"></param>
        void MapData(ITableSerializer s, int lineIndex);

        /// <summary>
        /// 跳过任意字段, 约定这种场景下解析出其实也是无效的
        /// </summary>
        /// <param name="s"></param>
        /// <param name="lineIndex"></param>
        void SkipField(ITableSerializer s, int lineIndex);

        /// <summary>
        /// 判断是否有效
        /// </summary>
        bool Valid { get; }
    }
}
