/*
 * Holds one role's saved game state: level, progress and scores, gold, owned and selected balls
 * and table cloths, hint and unlock counts, turntable and red packet counters, beginner guide
 * flags and prop counts. GameRecord stores it as JSON under the role id, and a fresh instance is
 * used when nothing is stored.
 */
using System.Collections.Generic;
using com.bribevex.Context.Game.Ball;

namespace com.bribevex.Common
{
    public class RoleSetting : JsonData
    {
        public int ServerId = -1;
        public ChatPrivateSerializableDictionary ChatPrivateDictionary;
        public int Level;           //等级
        public int Progress;        //进度
        public int CurrentNum;      //每次关卡进度
        public int HighScore;       //历史最高分
        public int CurrentScore;    //当前分数
        public int Gold;            //金币
        public List<BallData> BallDatas;
        public List<int> HaveBall;          //拥有的球id
        public List<int> HaveTableIcon;     //拥有的桌布icon

        /// <summary>
        /// The collections are created here, so a role with no saved data never has null lists.
        /// Each owned list starts with id 0, so a new role already owns item 0, which matches the
        /// zero default of SelectBall, SelectTableIcon and SelectTable.
        /// </summary>
        public RoleSetting()
        {
            ChatPrivateDictionary = new ChatPrivateSerializableDictionary();
            BallDatas = new List<BallData>();
            HaveBall = new List<int> { 0 };
            HaveTableIcon = new List<int> { 0 };
            HaveTable = new List<int> { 0 };
        }

        public int SelectBall;      //选中的球Id
        public int SelectTableIcon; //选中的桌布Icon

        public List<int> HaveTable;         //拥有的桌布Id
        public int SelectTable;             //选中桌布Id

        public int HintCount;               //拥有的手动提示次数
        public int DeblockingCount;         //拥有的手动解锁次数

        public bool FirstRedPacketIsGet;    //第一次红包是否领取

        public long LastTimeTurntable;  //上次转盘的时间
        public int PromotePopupId;      //推广位Id，0表示没有
        public int RemainTimesTurntable;//剩余转盘次数

        //新手引导
        public bool BeginnerGuidFirstLevel;
        public bool BeginnerGuidFirstDeblocking;
        public bool BeginnerGuidFirstError;
        public bool BeginnerGuidFirstAnswer;
        public int TurntableTimes;
        public int TurntableRewardTimes;

        //鼓励奖励道具
        public int ColorBall;       //五消道具
        public int Boom;           //炸弹道具

        //看完视频次数，用于隔N次出鼓励奖励
        public int ShowVideoCount;  
        //开了的红包次数
        public int OpenRedPacketCount;
        public long LastGetChouJiangTime;
        //广告相关
        public bool HaveAgreement;
    }
}
