/*
 * Rocket gun shot timings read from JSON. They cover bullet appearance, an upward flight leg and a
 * downward flight leg, each with its own time and distance, and how long bullets stay after a hit.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    public class BattleRocketGunConfig:JsonData
    {
        //战法释放之后确定子弹显示的时间
        public float BulletAppearTimeAfterFire;

        public float BigEntranceCameraRotationTime;

        public float BulletUpFlyTime;

        public float BulletUpFlyDistance;

        public float BulletDownFlyTime;

        public float BulletDownFlyDistance;

        public float BulletDownFlyAngleCosValue;

        public float BulletKeepTimeAfterHit;

        public float SPGBulletKeepTimeAfterHit;

        public float RocketEndTime;
    }
}
