/*
 * Packaging channel ids: 1 to 8 for regular channels, and iOS ids from 10000, so the two ranges
 * never overlap.
 */
namespace com.bribevex.Common
{
    public enum Channel
    {
        Default = 1,                        // 打包默认渠道
        UC = 2,                             // 废弃
        TAP = 3,                            // 已废弃
        YiJie4399 = 4,                      // 4399的三方SDK
        DefaultB = 5,                       // 与1公用一个打包开关
        YiJie360 = 6,                       // 360的三方SDK
        YiJie_JinLi = 7,
        YiJie_Dl = 8,

        IOSDefault = 10000,
    }
}
