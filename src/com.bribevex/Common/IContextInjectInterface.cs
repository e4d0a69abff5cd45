namespace com.bribevex.Common
{
    // 标记接口: 由 Context 注入的类 (CommandBase, MediatorBase, ViewBase)
    public interface IContextInjectInterface
    {
    }
}
