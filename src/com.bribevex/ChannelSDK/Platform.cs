/*
 * Numeric ids for distribution platforms. IOSPlatform.IOSQUICK and Platform.QUICK both have the
 * value 12.
 */
namespace com.bribevex.ChannelSDK
{

    public enum IOSPlatform
    {
        IOSQUICK = 12,
        IOSAPPSTORE = 17,
    }

    public enum Platform
    {
        NONE = 0,
        YYB = 1,
        UC = 2,
        HuaWei = 3,
        OPPO = 4,
        MI = 5,
        MeiZu = 6,
        VIVO = 7,
        XIEHONG = 8,
        YOUCHENG = 9,
        XUANZANG = 10,
        LUOBOWAN = 11,
        QUICK = 12,
    }
}
