/*
 * Ids for visual effects, grouped by numeric range. Battle effects sit between
 * BattleStartSeparator (0) and BattleEndSeparator (19999), and mahjong buffs sit between
 * MJStartSeparator (40000) and MJEndSeparator (49999). Separator entries mark the edges of a range
 * and do not name an effect, so a new effect id belongs inside its group's range.
 */
namespace com.bribevex.Common
{
    public enum EffectId
    {
        BattleStartSeparator = 0,
        Buff_Fire = 1,
        Buff_Smoke = 2,

        // 其他特效
        Other_AddEnergy = 10000,
        Other_FullEnergy = 10001,
        Other_BaoDou = 10002,
        Other_TankSelected_Attacker = 10003,
        Other_TankSelected_MainTarget = 10004,
        Other_TankSelected_OtherTarget = 10005,
        HitGroundSmoke_AP = 10006,
        BFX_Other_AddHeal = 10007,          // HP恢复时的特效
        Other_TankSelected_Boss = 10008,       // 关卡高光显示BOSS
        BFX_Buff_AddHealth = 10009,         // HP恢复时的特效
        BFX_Destroy_Death_ShaDai = 10010,
        BFX_Destroy_Hit_ShaDai = 10011,

        /// <summary>
        /// Ids above this value fall outside the battle range: the 20000s are pursuit hits, the
        /// 30000s are explosions, and the 50000s are TJ buffs.
        /// </summary>
        BattleEndSeparator = 19999,

        // 穿甲
        ZhuiJi_Hit_AP = 20000,
        ZhuiJi_Somek_Left = 20001,
        ZhuiJi_Somek_Right = 20002,

        // 爆炸
        Death_Public = 30000,
        TuanWar_Hit = 30001,
        TuanWar_Hit_Ap=30002,

        MJStartSeparator = 40000,
        // 麻将Buff
        MJBuff_Attack = 40001,
        MJBuff_Defense = 40002,
        MJBuff_Energy = 40003,
        MJBuff_Tactic = 40004,
        MJBuff_Tactic_All = 40005,
        MJDeBuff_Energy = 40006,
        MJEndSeparator = 49999,

        /// <summary>
        /// TJ buffs start at 50000, just past the mahjong range's end at 49999.
        /// </summary>
        TJBuff_Attack=50000,
        TJBuff_Defense=50001,
    }
}
