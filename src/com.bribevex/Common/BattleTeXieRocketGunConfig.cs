/*
 * Special-attack settings for the rocket gun, added to the shared base timings. They cover a
 * camera switch at a PointData location after firing, hit framing, a camera reset, and delays for
 * hiding and showing meshes.
 */
using UnityEngine;
using com.bribevex.SDK;


namespace com.bribevex.Common
{
    public class BattleTeXieRocketGunConfig:BattleTeXieAbstractConfig
    {
        public float SwitchCameraTimeAfterFire;

        public PointData CameraSwitchPoint;

        public float CameraMoveTimeAfterSwitch;

        public float CameraMoveDistanceAfterSwitch;

        public float CameraFieldOfViewAfterSwitch;

        public float OnHitCameraDistanceOnTankForward;

        public float ResetCameraTimeAfterHit;

        public float CameraKeepDurationTimeAfterOnHit;

        public float MeshDelayHideTime;

        public float MeshDelayShowTime;
    }
}
