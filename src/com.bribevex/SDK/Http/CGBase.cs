using System.Text;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    // 发往服务器的请求. 游戏服务器的请求在 type 中给出消息类型 (MessageType), 以 JSON POST 到
    // <ServerBaseURL>game.htm?action=<type>, 回复经 NetworkManager 缓存后由 MessageManager 处理;
    // 红包请求 (RedPacketManager.RedPacketCGBase) 没有 type, 在调用这里之后自己发送
    public class CGBase
    {
        protected string type;

        public void SendMessage(int timeout)
        {
            if (string.IsNullOrEmpty(type))
            {
                return;
            }
            NetworkManager.SendMessage(ConfigManager.AppInfoConfig.ServerBaseURL + "game.htm?action=" + type, type,
                Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout);
        }
    }
}
