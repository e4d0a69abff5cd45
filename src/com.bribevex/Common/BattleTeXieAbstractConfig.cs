/*
 * Abstract base for the special-attack configs, so it is only filled through a subclass. It holds
 * what the SPG, non-SPG and rocket gun variants share: end time, a slow-motion window, bullet
 * timing, hit camera animation, and the go-down and go-up camera moves.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    public abstract class BattleTeXieAbstractConfig:JsonData
    {
        public float EndTimeAfterFire;

        public float TimeScale;

        public float TimeScaleAppearTimeAfterFire;

        public float TimeScaleDurationTime;

        public float BulletAppearTimeAfterFire;

        public float BulletFlyDurationTime;

        public string CameraAnimationOnHitPrefabResourcePath;

        public float CameraAnimationOnHitTime;

        /// <summary>
        /// Going down and going up each split the camera move into four separate durations.
        /// </summary>
        public float GoDownCameraPositionYTime;

        public float GoDownCameraEulerAngleYTime;

        public float GoDownCameraRadiusTime;

        public float GoDownCameraRotationTime;

        public float GoUpCameraPositionYTime;

        public float GoUpCameraEulerAngleYTime;

        public float GoUpCameraRadiusTime;

        public float GoUpCameraRotationTime;

        public float CameraFieldOfViewChangeTime;

        public float FireWaitTime;

        //摄像机切换之后的合攻镜头效果播放时间
        public float LastShotEffectTimeAfterSwitch;
    }
}
