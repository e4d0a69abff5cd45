/*
 * Groups the nested data shapes that the activity replies embed, plus two enums, inside one
 * ActivityInfo container. Every class is a field-only [Serializable] record, so Unity's serializer
 * can fill it when it appears inside other data. The only logic is
 * ServerDailyTaskData.ConvertEnum, which turns a task-type string into the DailyTaskType enum that
 * serialization skips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Activity
{
    [Serializable]
    public class ActivityInfo
    {
        /// <summary>
        /// 储钱罐
        /// </summary>
        [Serializable]
        public class PiggyBank
        {
            public int money;
            public int level;
            /// <summary>
            /// The same raise-rent, time and task shapes also arrive on their own in GCRent,
            /// GCSetRaiseRent and GCReceiveTask.
            /// </summary>
            public List<RaiseRentData> raiseRentData;
            public TimeData timeData;
            public List<TaskData> taskData;
        }
        
        [Serializable]
        public class TimeData
        {
            public int freeRentCount;
            public long freeRentMs;
            public int videoRentCount;
            public int raiseRentCount;
            public int videoRent;
        }

        [Serializable]
        public class RaiseRentData
        {
            public int id;
            public long time;
        }

        [Serializable]
        public class TaskData
        {
            public int id;
            public int curNumber;
            public string status;     // 领取状态
        }
        /// <summary>
        /// 每日目标
        /// </summary>
        [Serializable]
        public class ServerDailyTaskData
        {
            public string type;
            public int curNumber;
            /// <summary>
            /// Skipped by serialization, so after deserializing only type and curNumber are set,
            /// and ConvertEnum has to fill this field from type.
            /// </summary>
            [NonSerialized]
            public com.bribevex.Common.DailyTaskType dailyTaskType;
            public ServerDailyTaskData()
            {
            }
            /// <summary>
            /// Builds an entry straight from the enum; type is left unset here, so a serialized
            /// copy of this entry carries no type string.
            /// </summary>
            public ServerDailyTaskData(com.bribevex.Common.DailyTaskType dailyTaskType, int curNumber)
            {
                this.dailyTaskType = dailyTaskType;
                this.curNumber = curNumber;
            }
            /// <summary>
            /// Compares type against each enum member's name using exact, case-sensitive string
            /// equality, and parses only on a match. For example, a type equal to a member's name
            /// sets that member. An unknown, differently cased or null type leaves dailyTaskType
            /// unchanged instead of throwing, and so does a numeric string that Enum.Parse alone
            /// would accept.
            /// </summary>
            public void ConvertEnum()
            {
                foreach (object enumValue in Enum.GetValues(typeof(com.bribevex.Common.DailyTaskType)))
                {
                    if (enumValue.ToString() == type)
                    {
                        this.dailyTaskType = (com.bribevex.Common.DailyTaskType)System.Enum.Parse(typeof(com.bribevex.Common.DailyTaskType), type);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 新手每日奖励
        /// </summary>
        [Serializable]
        public class NewerAwardProgress
        {
            public int id;
            public int count;   // 领取状态
        }
        [Serializable]
        public class NewerAwardRecord
        {
            public int taskId;
            public long noticeTime;
        }

        [Serializable]
        public class RankList
        {
            public int id;
            public int createDay;
        }

        /// <summary>
        /// 红包记录
        /// </summary>
        [Serializable]
        public class RedPacketRecordVO
        {
            public string receiveType;
            public int amount;
            public int realyAmount;
            public long receiveTime;
        }

        [Serializable]
        public class FriendRec
        {
            public TargetData targetData;
        }

        [Serializable]
        public class TargetData
        {
            public int targetPlayerId;
            public int level;
            public string weixinNickName;
            public string weixinAvatar;
        }

        [Serializable]
        public class FriendVO
        {
            public List<int> taskIds;
        }

        [Serializable]
        public class FriendEntity
        {
            public int level;
            public int weixin;
        }

        [Serializable]
        public class RankData
        {
            public int createDay;
            public int id;
        }

        /// <summary>
        /// Members take the implicit values 0 and 1 in declaration order, so reordering them
        /// changes their numbers.
        /// </summary>
        public enum GuideIdType
        {
            /// <summary>
            /// 亲戚红包
            /// </summary>
            QinRedPacket,
            /// <summary>
            /// 开启红包得奖
            /// </summary>
            FirstRedPacket
        }

        
        /// <summary>
        /// Values are fixed explicitly from 1 to 17, so zero is not a member and a default-valued
        /// field of this type matches no name. ImportedActivityModel's RedReceiveTypeDic is keyed
        /// by these values.
        /// </summary>
        public enum RedPacketReceiveType
        {
            GARAGE_LEVEL_UP = 1,

            VIDEO = 2,

            RANDOM_GOLD = 3,

            ZHUAN_PAN = 4,

            TRIGGER = 5,

            RENTER_EVENT = 6,

            BONUS = 7,

            GUIDE = 8,

            ACTIVITY = 9,

            HUNDRED_BASE = 10,

            DAILY_SHARE = 11,

            FRIEND_HELP = 12,

            FRIEND_BIND = 13,

            INVITE = 14,

            FRIEND_LEVEL_UP = 15,

            CASH_OUT = 16,

            CASH_OUT_CHECK = 17,
        }
    }
}
