/*
 * Special-attack settings for SPG shots, added to the shared base timings. They cover a camera
 * switch at a PointData location after firing, the camera's move and hold afterwards, and hit
 * framing.
 */
using UnityEngine;
using com.bribevex.SDK;


namespace com.bribevex.Common
{
    public class BattleTeXieSPGConfig:BattleTeXieAbstractConfig
    {
        //切换摄像机对象
        public float SwitchCameraTimeAfterFire;

        public PointData CameraSwitchPoint;

        public float CameraMoveTimeAfterSwitch;

        public float CameraMoveDistanceAfterSwitch;

        public float CameraFieldOfViewAfterSwitch;

        public float CameraKeepDurationTimeAfterSwitch;

        public float DistanceFromBulletFlyHighestPointToMuzzle;

        public float OnHitCameraDistanceOnTankForward;
    }
}
