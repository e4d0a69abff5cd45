/*
 * Bit flags that mark which parts of a tank's data changed; they can be combined with OR.
 */
using System;

namespace com.bribevex.Common
{
    [Flags]
    public enum TankDataType
    {
        Invalid = 0,
        CombatText = 0x01 << 1,
        Destroy = 0x01 << 2,
        HP = 0x01 << 3,
        Name = 0x01 << 4,
        State = 0x01 << 5,
        TuiJin = 0x01 << 6,
        Blindage = 0x01 << 7,
        /// <summary>
        /// 上报上一轮的动作到View
        /// </summary>
        ReportAction = 0x01 << 8,
        /// <summary>
        /// 选择某个技能
        /// </summary>
        SelectSkill = 0x01 << 9,
        /// <summary>
        /// All is its own bit, 1 &lt;&lt; 10 (1024), and does not equal the OR of the other flags.
        /// </summary>
        All = 0x01 << 10,
    }
}
