/*
 * Battle presentation settings filled from JSON: audio source ranges, selectable speed-ups,
 * floating combat UI offsets and delays, and bullet and camera timings. Most members are plain
 * values read elsewhere. Two hold logic: the Icon property of CombatTimeScaleData keeps an enum in
 * step with its serialized string, and CameraAmendFieldOfView widens the base field of view for
 * the current screen.
 */
using UnityEngine;


namespace com.bribevex.Common
{
    /// <summary>
    /// 战斗相关配置文件
    /// </summary>
    public class BattleConfig:JsonData
    {
        /// <summary>
        /// One selectable battle speed. CombatTimeScales holds an array of these, each gated by a
        /// hero level and a VIP level.
        /// </summary>
        [System.Serializable]
        public class CombatTimeScaleData
        {
            public float TimeScale;
            [SerializeField]
            private string _iconString;
            //战斗显示倍速
            public SpriteId Icon
            {
                // Each read reparses _iconString and overwrites _icon, so the string is the real
                // source. TypeUtils' invalid SpriteId is passed to the parse as the fallback.
                get
                {
                    _icon = StringUtils.ToEnum(_iconString, TypeUtils.GetEnumInvalid<SpriteId>());
                    return _icon;
                }
                // Writes both fields so that the serialized string matches the enum.
                set
                {
                    _icon = value;
                    _iconString = value.ToString();
                }
            }

            private SpriteId _icon = TypeUtils.GetEnumInvalid<SpriteId>();
            //显示倍速的文本信息
            public string ShowString;
            //需要开启倍速的主角等级
            public int RequiredHumanLevel;
            //需要开启倍速的VIP等级
            public int RequiredVipLevel;
        }

        public float AudioSouceSpatialBlend;

        public float AudioSouceMinDistance;

        public float AudioSouceMaxDistance;

        public CombatTimeScaleData[] CombatTimeScales;

        //战斗开始展示名匠的时间
        public float MingJiangCombatPlayTime;

        //战斗开始后背景移近展示时间
        public float MingJiangCombatPlayOpenBackTime;

        //坦克头顶UI离心坐标偏移值
        public Vector2 TankHeadUpCombatUIOffset;

        //伤害值和变化坐标停留距离
        public Vector2 TankHeadUpCombatUIDistance;

        //buff坐标偏移值
        public Vector2 TankHeadRightCombatUIOffset;

        //buff坐标停留距离
        public Vector2 TankHeadRightCombatUIDistance; 

        //boss能量坐标偏移值
        public Vector2 TankHeadDownCombatUIOffset;

        //上飘属性和buff的右飘buff延时时间
        public float TankHeadRightShowTimeAfterUpOfAttributeAndBuff;

        //中伤害时的上飘buff的延时时间
        public float TankBuffShowTimeAfterDamageOfHit;

        //释放战法和战法被动效果时上飘buff的延时时间
        public float TankBuffShowTimeAfterAction;

        //不同类型buff之间的显示间隔时间
        public float DifferentTypeBuffShowIntervalTime;

        //特技ID触发的显示间隔时间，由于只有除轮换战法外的战法ID会关联特技，所以为了避免在某些基础配置和战法被动重叠展示，特定ID特技需延迟一段时间后进入特技队列统一管理
        public float TejihpTriggerShowIntervalTime;

        //战斗播放战法释放前的坦克转向速度
        public float TankRotateSpeedBeforeFire;

        //战斗播放战法释放前的坦克转向速度
        public float NonTankRotateSpeedBeforeFire;

        //两个战法之间的时间间隔
        public float ActionIntervalTime;

        public float SkillLiHuiDelayTime;

        public float SkillLiHuiDurationTime;

        public float BaoDouDurationTime;

        //战法释放之后spg子弹的延迟时间
        public float SPGBulletAppearTimeAfterFire;

        //战法释放之后spg子弹的延迟时间
        public float NonSPGBulletAppearTimeAfterFire;

        //战法释放之后boss弹的延迟时间
        public float BossSPGBulletAppearTimeAfterFire;

        //张开口跑模型的路径
        public string SPGBulletFlyCurvyPrefabResourcePath;

        //非张开口跑模型的路径
        public string NonSPGBulletFlyCurvyPrefabResourcePath;

        //炮弹飞行的总时间
        public float SPGBulletFlyDurationTime;

        //炮弹飞行的总时间
        public float NonSPGBulletFlyDurationTime;

        public float BulletKeepTimeAfterHit;

        public float SPGBulletKeepTimeAfterHit;

        //暴击震动的prefab路径
        public string BaoJiCameraShakeResourcePath;

        //暴击震动的时间
        public float BaoJiCameraShakeTime;

        /// <summary>
        /// A per-frame count, not a duration like most fields here.
        /// </summary>
        public int CameraMotionExcuteCountPerFrame;

        //战斗摄像机创建之后的FieldOfView
        public float CameraBornFieldOfView;

        //战斗摄像机修正之后的大小
        public float CameraAmendFieldOfView
        {
            get
            {
                // Example: with CameraBornFieldOfView 40 and ScreenRatioDiff 0.3, a screen that is
                // not over scale gets 43, while an over-scale screen keeps 40.
                if (ManagerMediator.ScreenDevice.IsOverScale)
                {
                    return CameraBornFieldOfView;
                }
                return CameraBornFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10; ;
            }
        }

        public float NonTeXieDelayTime;

        public float NonTeXieActionDelayTime;

        public int BossTemplateId;

        public int WorldBossTemplateId;

        /// <summary>
        /// An array here, unlike the single float of the same name in BattleTeXieSPGConfig.
        /// </summary>
        public float[] DistanceFromSPGBulletFlyHighestPointToMuzzle;

        public float CombatStartPreBuffPlayTime;
    }

}
