/*
 * Special-attack settings for non-SPG shots, added to the shared base timings. They cover an
 * automatic camera that follows the bullet, a leftward camera drift and a curve bias for the
 * bullet path.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    public class BattleTeXieNonSPGConfig:BattleTeXieAbstractConfig
    {
        public string BulletAutoCameraResourcePath;

        //战法释放之后自动摄像机的移动时间
        public float BulletAutoCameraMoveTime;

        //战法释放之后自动摄像机的跟随时间
        public float BulletAutoCameraFollowTime;

        //射击命中时摄像机停留位置在前坦克的距离百分比
        public float OnHitCameraDistancePercentOnTankForward;

        public float CameraMoveLeftSpeed;

        public float CameraStartLeftMoveDistance;

        public float StartAutoCameraDistancePercent;

        public float BulletFlyCurvyBias;
    }
}
