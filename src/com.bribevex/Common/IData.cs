namespace com.bribevex.Common
{
    /// <summary>
    /// 数据中心读出的数据走这个解码, 对表的自动Patch就是在这里进行, 当定义的数据有引用的时候, 并且这个引用不是Hard的引用
    /// 也需要在这个接口里面进行
    /// </summary>
    public interface IData
    {
        /// <summary>
        /// 统一到UDATA层会尝试着调用所有需要Template的地方对应的IData.PostImportData(), 统一索引到对应的Template并且进行Patch
        /// </summary>
        void PostImportData();
    }
}
