/*
 * Immutable queued broadcast. Its text is looked up by type in the client broadcast table when the
 * object is constructed. The channel is not set by the constructor, so it stays All.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.GuangBo
{
    // 一条排队的广播; 客户端广播的内容来自 client_guangbo 表, 在所有界面播放
    public class GuangBoInfo
    {
        public readonly bool IsClientGuangBo;
        public readonly bool IsCanControl;
        public readonly GuangBoDefine.GuangBoChannelType GuangBoChannelType = GuangBoDefine.GuangBoChannelType.All;
        public readonly string Content;

        public GuangBoInfo(bool isClientGuangBo, GuangBoDefine.ClientGuangBoType type, bool isCanControl)
        {
            IsClientGuangBo = isClientGuangBo;
            IsCanControl = isCanControl;
            Content = TableTemplateClientGuangbo.sClientGuangBoDic[type].Content;
        }
    }
}
