/*
 * Settings for the pursuit mode, read from JSON. They cover camera view, tank and boss speeds and
 * entrance times, fire intervals, the thresholds for auto pursuit, and PointData spawn and stand
 * positions for attacker, defender and boss. A drop section sets item drift timing, drop counts,
 * the start position, end positions and the end points for experience and currency that float
 * upward.
 */
using UnityEngine;
using com.bribevex.SDK;


namespace com.bribevex.Common
{
    public class JiaoFeiConfig : JsonData
    {
        public float ZhuiJiHengFuTime;
        
        //连点ui的间隔时间
        public float OneKeyJiaoFeiIntervalTime;

        //气浪包Effect的生命周期
        public float QiYuBoxEffectLifeTime;

        public float CameraFieldOfView;

        public float AttackerTankSpeed;

        public float DefenderTankSpeed;

        public float BossSpeed;

        public float AttackerTankEntranceTime;

        public float BossEntranceTime;

        //两坦克在攻击过程中开始再次移动的延迟时间
        public float TankRefreshDelayTime;

        //坦克发射之间的时间间隔
        public float TankFireIntervalTime;

        /// <summary>
        /// Declared as float, unlike the int level thresholds in the other configs.
        /// </summary>
        public float AutoZhuiJiNeedLevel;

        public float AutoZhuiJiNeedVIPLevel;

        //追击给力自动发射之间的时间间隔（降低发射时间间隔，增加连发发射时$.gdf..不流畅）
        public float AutoZhuiJiFireIntervalTime;

        //子弹飞行时间
        public float BulletFlyDurationTime;

        public float BossAlarmTime;

        public float BackgroundMoveSpeed;

        public int DefaultTankTemplateId;

        //掉落物品配置
        public PointData AttackerBornPoint;

        /// <summary>
        /// Separate stand points for attacker, defender and boss defender, plus born points for
        /// attacker and boss.
        /// </summary>
        public PointData AttackerPoint;

        public PointData DefenderPoint;

        public PointData BossDefenderPoint;

        public PointData BossBornPoint;
        
        public float DropWuPinUpMoveTime ;

        public float DropWuPinLeftMoveSpeed ;

        public float DropWuPinLeftMoveEndX ;

        /// <summary>
        /// Two drop counts that go with the drift timings above.
        /// </summary>
        public int OnceDropCount ;

        public int TotalDropCount;
        
        public UnityEngine.Vector2 DropStartPosition ;

        /// <summary>
        /// End positions are kept as a plain float array, while the start position is a Vector2.
        /// </summary>
        public float[] DropEndPositions ;

        public UnityEngine.Vector2 ExpUpEndPosition ;

        public UnityEngine.Vector2 ChaoPiaoUpEndPosition;
    }
}
