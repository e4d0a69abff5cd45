namespace com.bribevex.SDK.RedPacket
{
    // RedPacketManager 的回调: 初始化成功 (服务器回复 redPackInfo 后), 玩家点了"开"红包
    public interface RedPacketListener
    {
        void onInitSuccess();

        void onOpen();
    }
}
