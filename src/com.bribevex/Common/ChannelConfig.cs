/*
 * Identifies the distribution channel and carries the parameters for a third-party login, all read
 * from JSON.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    [System.Serializable]

    public class ChannelConfig : JsonData
    {
        public int ChannelID;
        //非豆第三方登录包名
        public string FeiDouThirdRegF;
        //非豆第三方登录游戏ID
        public int FeiDouThirdRegGameId;
        //非豆第三方登录服务器ID
        public int FeiDouThirdRegServerId;
        //非豆第三方登录KEY
        public string FeiDouThirdRegKey;
    }
}
