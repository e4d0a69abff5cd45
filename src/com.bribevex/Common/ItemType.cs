/*
 * Item ids, where only 1, 5 and 6 are assigned, leaving gaps between them.
 */
namespace com.bribevex.Common
{
    public enum ItemType
    {
        GOLD = 1,   //金币
        RED_PACK_CHIP = 5,   //领取红包碎片
        PHONE_CHIP = 6, //领取手机碎片
    }
}
