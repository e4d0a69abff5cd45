using System;

namespace com.bribevex.Common
{
    // 私聊记录: 对方角色Id -> 内容 (存档用, 目前无人读写)
    [Serializable]
    public class ChatPrivateSerializableDictionary : QuickSerializableSortedDictionary<long, string>
    {
    }
}
