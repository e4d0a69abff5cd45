namespace com.bribevex.SDK.RedPacket
{
    // 设备信息 (RedPacketManager 在 Awake 中取得)
    public class DeviceInfo
    {
        public static readonly DeviceInfo Instance = new DeviceInfo();
    }
}
