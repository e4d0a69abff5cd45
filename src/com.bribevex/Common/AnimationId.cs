/*
 * Names the animation clips a model can play, numbered 0 to 16 with no gaps.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 具体动画ID数值，策划在表里写的是这个枚举的名字
    /// </summary>
    // 因为这个枚举数值和模型动作列表里的lable和id一一对应，所以不能再次排序，新增的Id请添加在枚举最后
    public enum AnimationId
    {
        Stand = 0,
        Walk = 1,
        Attack = 2,
        Attack_CloseUp = 3,
        Attack_Skill = 4,
        Hit_1 = 5,
        Hit_2 = 6,
        DeathWeak = 7,
        DeathStrong = 8,
        AddEnergy = 9,
        Stop = 10,
        Turn = 11,
        ChouKa_XiYou = 12,
        ChouKa_ZhanShi = 13,
        DeathStand = 14,
        Walk_ZhuiJi = 15,
        /// <summary>
        /// This is currently the last value, so the next new id gets 17.
        /// </summary>
        Attack_ZhuiJi = 16
    }
}
