/*
 * Battle timing for the challenge mode, read from JSON. It covers entrance, bullet spawning in two
 * halves, damage text, health bar delays, hit, death and streak durations, bullet speeds and
 * angles per side, and the limits on zoomed positions.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    /// <summary>
    /// 界限挑战战斗配置表
    /// </summary>
	public class JiXianTiaoZhanConfig : JsonData
    {
        public float TankEntranceTime;

        public float TankStopMoveSmokeDurationTime;

        public float BulletAppearTimeAfterFire;

        // 子弹第二部分延迟生成的时间
        public float BulletCreateDelayTimeOfSecondHalf;

        //伤害浮字时间
        public float ShangHaiFuZiDurationTime;
        
        //血量变化延迟时间
        public float HpChangeDelayTime;

        //血量变化时间
        public float HpChangeTime;

        public float SPGHitDurationTime;

        public float TankDeathDurationTime;

        public float LianShengOrNianYaDurationTime;

        //子弹模型ID
        public int BulletModelId;

        /// <summary>
        /// These are flight speeds rather than durations, split into SPG and non-SPG bullets.
        /// </summary>
        public float NoSpgBulletFlySpeed;

        public float SpgBulletFlySpeed;

        //攻击方炮弹飞行的角度
        public float AttackerBulletFlyAngle;

        //防守方炮弹飞行的角度
        public float DefenderBulletFlyAngle;

        //放大限制位置
        public Vector2 BoundaryPositionUp;

        public Vector2 BoundaryPositionDown;
    }
}
