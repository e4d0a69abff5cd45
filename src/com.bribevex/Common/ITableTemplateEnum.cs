namespace com.bribevex.Common
{
    // IDataGenerator中提取enum的类型描述, 用于生成代码中定义enum
    public interface ITableTemplateEnum
    {
        /// <summary>
        /// Id对应的枚举, 用于索引数据
        /// </summary>
        string EnumString { get; }
        /// <summary>
        /// Id列的注释
        /// </summary>
        string Comment { get; }

    }
}
