namespace com.bribevex.SDK.Http
{
    // 服务器的一条回复: Type 为请求的类型 (红包的 action 或 MessageType), Payload 为回复内容 (JSON)
    public class Message
    {
        public string Type;
        public byte[] Payload;
    }
}
