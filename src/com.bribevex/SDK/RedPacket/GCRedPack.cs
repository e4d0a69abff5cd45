/*
 * Message classes for the red-packet server's replies. Each derives from GCBase and carries only
 * public fields: whether a packet exists and the running total (info, rand, gain, draw), plus the
 * amount and order id of a gain, draw or draw record.
 */
using com.bribevex.SDK.Http;

namespace com.bribevex.SDK.RedPacket
{
    // 红包服务器的回复 (金额单位: 分), 由 RedPacketManager.Update 按消息类型解析

    public class GCRedPackInfo : GCBase
    {
        public string id;
        public bool redPackExist;
        public int redPackTotal;
    }

    public class GCRedPackRand : GCBase
    {
        public bool redPackExist;
    }

    public class GCRedPackGain : GCBase
    {
        public bool redPackExist;
        public int amount;
        public int redPackTotal;
    }

    public class GCRedPackDraw : GCBase
    {
        public bool success;
        public string orderId;
        public int redPackTotal;
    }

    public class GCRedPackDrawRecord : GCBase
    {
        public bool recordExist;
        public long createTime;
        public int amount;
        public string orderId;
        public bool completed;
    }
}
