/*
 * A two-value enum used in table data in place of bool, where False is 0 and True is 1.
 */
namespace com.bribevex.Common
{
    // IData中生成的代码会判断Bool类型的变量，有False、True这两个数值的枚举属性，判定为bool类型，采用特殊方式处理生成代码
    // 因策划表不能直接定义bool类型(目前使用True，False字符串进行定义)，特定义枚举，使用枚举让策划表处于可读状态
    public enum BoolEnum
    {
        False,
        True,
    }
}
