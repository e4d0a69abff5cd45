/*
 * Game-side client settings read from JSON: stage scrolling, twelve shadow prefab paths, arena
 * rank layout, head UI offsets, hall defaults, hall camera and tank motion, draw-card and story
 * timings, and box, VIP-skip and tick values. The shadow paths cover attacker and defender, then
 * morning, noon and dusk, then base and turret, giving twelve. The one computed member is
 * HallCameraAmendFieldOfView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace com.bribevex.Common
{
    [System.Serializable]
    public class ClientGameConfig : JsonData
    {

        public float StageScrollViewContentExtraWidth;

        //坦克速度ShaderV值比例
        public float TankSpeedShaderValueRate;


        //坦克攻击方早晨影子prefab的路径
        public string TankBaseAttackMorningShadowResourcePath;

        //坦克攻击方早晨影子炮台prefab的路径
        public string TankTurretAttackMorningShadowResourcePath;

        //坦克攻击方中午影子prefab的路径
        public string TankBaseAttackNoonShadowResourcePath;

        //坦克攻击方中午影子炮台prefab的路径
        public string TankTurretAttackNoonShadowResourcePath;

        //坦克攻击方黄昏影子prefab的路径
        public string TankBaseAttackDuskShadowResourcePath;

        //坦克攻击方黄昏影子炮台prefab的路径
        public string TankTurretAttackDuskShadowResourcePath;

        //坦克防守方早晨影子prefab的路径
        public string TankBaseDefendMorningShadowResourcePath;

        //坦克防守方早晨影子炮台prefab的路径
        public string TankTurretDefendMorningShadowResourcePath;

        //坦克防守方中午影子prefab的路径
        public string TankBaseDefendNoonShadowResourcePath;

        //坦克防守方中午影子炮台prefab的路径
        public string TankTurretDefendNoonShadowResourcePath;

        //坦克防守方黄昏影子prefab的路径
        public string TankBaseDefendDuskShadowResourcePath;

        //坦克防守方黄昏影子炮台prefab的路径
        public string TankTurretDefendDuskShadowResourcePath;

        //军衔奖章展示第一个看坐标
        public Vector2 ArenaRankPosFirst;

        //军衔奖章展示坐标宽距离
        public int ArenaRankPosWidth;

        //军衔奖章展示坐标长距离
        public int ArenaRankPosHight;

        //发送战报消息最小间隔时间
        public float BattleReportMinSendIntervalTime;

        //坦克头顶UI的高度偏移值
        public float ModelHeadHeightOffset;

        //从缓存池Queue拿出ModelHeadUI不显示的位置偏移值
        public Vector2 ModelHeadUIIgnorePositionOffset;

        //坦克头顶UI离心坐标偏移值
        public Vector2 ModelHeadUpCombatUIOffset;

        //是否开启新手引导，开启状态下登录后加载HallScene，关闭状态下登录后加载PlayRoundScene
        public bool EnableBeginnerGuide;

        //当前实例是登录Scene还是Hall场景
        public string LoginAndHallFlagPath;

        //大厅坦克默认ID
        public int[] DefaultHallTankTemplateIds;

        //车间大厅热点展示的坦克ID
        public List<int> DefaultZhuanJingTankTemplateIds;

        //大厅坦克默认进阶等级
        public int DefaultTankJinJieLevel;

        //大厅坦克默认涂装ID
        public int DefaultShowTuZhuangTemplateId;

        //大厅场景坦克转动速度度数
        public float HallCameraSwipeSpeedRate;

        //大厅场景转动镜头需要的总时间，毫秒
        public float HallCameraSwipeMoveTime;

        //摄像机大小
        public float HallCameraFieldOfView;

        //摄像机修正之后的大小
        public float HallCameraAmendFieldOfView
        {
            // Example: HallCameraFieldOfView 30 with ScreenRatioDiff 0.2 gives 32. Unlike the
            // battle camera in BattleConfig, there is no IsOverScale check here, so every screen
            // gets the offset.
            get
            {
                return HallCameraFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10;
            }
        }

        //大厅坦克移动速度
        public float UITankMoveSpeed;

        //大厅展示坦克出现的时间
        public float HallTankAppearTime;

        //大厅展示坦克移动的时间
        public float HallTankMoveTime;

        //抽卡展示坦克移动的时间
        public float DrawCardTankMoveTime;

        //抽卡展示坦克移动停止在指定点时间
        public float DrawCardTankMoveToStopPointTime;

        //几个抽卡展示坦克停留的时间
        public float DrawCardTankStayTime;


        /// <summary>
        /// Three timings for one story sequence: the delay before it plays, its play time and its
        /// stay time.
        /// </summary>
        public float StoryOnePlayDelayTime;

        public float StoryOnePlayTime;

        public float StoryOnePlayStayTime;

        public float JiaoFeiRewardShowTime;

        public float TankArrayTankRotationSpeed;

        //地图展示缩放敏感程度
        public float WorldMapZoomSensitivity;

        /// <summary>
        /// Plain integer IDs and VIP thresholds follow.
        /// </summary>
        public int FirstBattlePlayRoundId;

        /// <summary>
        /// 名匠专属宝箱Id
        /// </summary>
        public int MingJiangBoxId;

        public int GlodBoxKeyId;

        /// <summary>
        /// 跳过动画限制VIP
        /// </summary>
        public int SkipVipLimit;

        /// <summary>
        /// 试炼跳过动画限制VIP
        /// </summary>
        public int ShiLianSkipVipLimit;

        /// <summary>
        /// 请求游戏逻辑定时器
        /// </summary>
        public int RequestTickTime;

    }
}
