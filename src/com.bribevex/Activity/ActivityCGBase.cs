/*
 * Defines request messages for the game server. Each subclass passes its MessageType to the base
 * constructor, which stores it in the inherited type field, and carries only what that request
 * needs: a level, a task id, or nothing.
 */
using com.bribevex.SDK.Http;
using UnityEngine;

namespace com.bribevex.Activity
{
    // 发往游戏服务器的请求 (回复见 ActivityGCBase.cs, 由 MessageManager 处理); id 与红包请求的玩家 id 相同
    public abstract class ActivityCGBase : CGBase
    {
        /// <summary>
        /// This initializer runs for every new message before any constructor body. It joins the
        /// device UDID and the app identifier with a hyphen, so "abc" and "pkg" give "abc-pkg".
        /// </summary>
        public string id = NetworkManager.GetUDID() + "-" + Application.identifier;

        protected ActivityCGBase(string messageType)
        {
            type = messageType;
        }
    }

    public class CGPhoneInit : ActivityCGBase
    {
        public int level;

        public CGPhoneInit(int level) : base(MessageType.PhoneInitMessage)
        {
            this.level = level;
        }
    }

    public class CGPhoneSign : ActivityCGBase
    {
        public int level;

        public CGPhoneSign(int level) : base(MessageType.PhoneSignMessage)
        {
            this.level = level;
        }
    }

    public class CGPhoneDraw : ActivityCGBase
    {
        public int level;

        public CGPhoneDraw(int level) : base(MessageType.PhoneDrawMessage)
        {
            this.level = level;
        }
    }

    public class CGNewerAward : ActivityCGBase
    {
        public CGNewerAward() : base(MessageType.NewerAwardMessage)
        {
        }
    }

    public class CGNewerAwardProgress : ActivityCGBase
    {
        public int taskId;

        public CGNewerAwardProgress(int taskId) : base(MessageType.NewerAwardProgressMessage)
        {
            this.taskId = taskId;
        }
    }

    public class CGNewerAwardRecord : ActivityCGBase
    {
        public CGNewerAwardRecord() : base(MessageType.NewerAwardRecordMessage)
        {
        }
    }

    public class CGDailyBonus : ActivityCGBase
    {
        public CGDailyBonus() : base(MessageType.DailyBonusMessage)
        {
        }
    }
}
