using System.Collections.Generic;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.GuangBo
{
    public static class GuangBoDefine
    {
        // 广播频道: All = 所有界面都播放; AllNet = 全服广播 (client_guangbo 表中进入默认队列的行)
        public enum GuangBoChannelType
        {
            All,
            AllNet,
        }

        // 客户端广播的 id, 即 client_guangbo 表的 TemplateId
        public enum ClientGuangBoType
        {
        }

        // 频道只在这些界面上播放; 不在其中的界面属于 All
        public static readonly IDictionary<GuangBoChannelType, ICollection<UIDefine.Name>> sGuangBoUIDic =
            new Dictionary<GuangBoChannelType, ICollection<UIDefine.Name>>();
    }
}
