namespace com.bribevex.Context
{
    /// <summary>
    /// 处理服务器消息的命令: 消息内容由信号注入
    /// </summary>
    public interface IMessageHandleCommand
    {
        object MessageContent { get; set; }
    }
}
