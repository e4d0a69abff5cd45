namespace com.bribevex.SDK.Http
{
    // 服务器回复的基类 (RedPacketManager 按消息类型注册的处理函数收到它)
    public class GCBase
    {
    }
}
