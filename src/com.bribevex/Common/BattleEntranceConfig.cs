/*
 * Timings for the small and big battle entrance scenes, read from JSON. Tank movement comes first,
 * then the camera move after the tanks stop and the tank turns. The big entrance breaks its camera
 * motion into separate height, yaw, radius and rotation times.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    /// <summary>
    /// 战斗进入的相关配置文件
    /// </summary>
    public class BattleEntranceConfig:JsonData
    {
        //小进入界面坦克移动速度
        public float SmallEntranceTankMoveSpeed;

        //小进入界面坦克移动的时间
        public float SmallEntranceTankMoveTime;

        //进入界面的等待时间
        public float SmallEntranceTime;

        public int BigEntranceMainTankStandIndex;

        public string BigEntranceAutoCameraResourcePath;

        //大进入界面坦克移动速度
        public float BigEntranceTankMoveSpeed;

        //小进入界面坦克移动的时间
        public float BigEntranceTankMoveTime;

        //进入界面的等待时间
        public float BigEntranceTime;

        public float CameraMoveTimeAfterTankStop;

        public float TankRotateTimeAfterEntrance;

        public float NonTankRotateTimeAfterEntrance;

        /// <summary>
        /// A distance, not a time like the four BigEntranceCamera fields after it.
        /// </summary>
        public float BigEntranceCameraDistanceOnMainTankForward;

        public float BigEntranceCameraPositionYTime;

        public float BigEntranceCameraEulerAngleYTime;

        public float BigEntranceCameraRadiusTime;

        public float BigEntranceCameraRotationTime;
    }
}
