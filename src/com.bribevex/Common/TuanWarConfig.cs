/*
 * Timing, speed and angle settings for team battles, read from JSON. They cover entrance and
 * movement, death, hit and streak durations, damage text, bullet flight, and the limits on zoomed
 * positions.
 */
using DG.Tweening;
using UnityEngine;


namespace com.bribevex.Common
{
    public class TuanWarConfig : JsonData
    {
        public float TankEntranceTime;
        public float TankMoveTime;
        public float TankStopMoveSmokeDurationTime;

        public float TankDeathDurationTime;

        public float SPGHitDurationTime;
        public float LianShengDurationTime;

        public float LianShengTankDestroyTime;

        public float ShangHaiFuZiDurationTime;

        public float BulletAppearTimeAfterFire;

        //子弹模型ID
        public int BulletModelId;

        public float BulletUpFlyTime;

        /// <summary>
        /// The only field here with an initializer: it starts at 1, while every other numeric field
        /// starts at 0.
        /// </summary>
        public float BulletFlyDurationTime = 1f;

        public float BulletFlySpeed;

        //攻击方炮弹飞行的角度
        public float AttackerBulletFlyAngle;

        //防守方炮弹飞行的角度
        public float DefenderBulletFlyAngle;

        //放大限制位置
        public Vector2 BoundaryPositionUp;

        public Vector2 BoundaryPositionDown;


        public float BulletApFlyTime;

        public float ShangHaiFuZiSartShowTime;
    }
}
