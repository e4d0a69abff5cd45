/*
 * Holds settings shared across accounts: the last account name, recently used server ids,
 * per-server role name and level, and sound, vibration, music, log upload and quality options.
 * GameRecord stores it as JSON under the "SystemSetting" key and reads LastAccount to find the
 * account record.
 */
using System.Collections.Generic;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    public class SystemSetting : JsonData
    {
        public bool EnteredGame;
        public string LastAccount = string.Empty;
        /// <summary>
        /// Private backing value for LastServerId, marked for Unity serialization; the getter
        /// treats 0 as unset.
        /// </summary>
        [SerializeField]private int _lastServerId;
        public const int MaxServerCount = 12;
        public List<int> ServerIds;
        public int PreLastServerId = -1;

        ///服务器上一次登录选择
        public int LastServerId
        {
            get
            {
                // ServerIds is kept most recent first, so the first id still present in the server
                // list config wins; [8, 3] with 8 no longer listed gives 3. If none is listed the
                // stored value stays, and only a stored 0 falls back to the config's first server,
                // or -1 when there is none.
                if (ServerIds != null)
                {
                    foreach (var serverId in ServerIds)
                    {
                        if (ManagerMediator.ConfigManager.ServerListConfig.ExistId(serverId))
                        {
                            _lastServerId = serverId;
                            break;
                        }
                    }
                }

                if (_lastServerId == 0)
                {
                    _lastServerId = GetDefaultServerID();
                }

                return _lastServerId;
            }
        }

        public void SetServerIds(int id)
        {
            if (ServerIds == null)
            {
                ServerIds = new List<int>();
            }

            // A known id moves to the front, so [7, 3, 5] with 5 becomes [5, 7, 3]. A new id
            // arriving when MaxServerCount entries are already present first removes the entry
            // returned by ContainerUtils.Last.
            if (ServerIds.Contains(id))
            {
                ServerIds.Remove(id);
            }
            else if (ServerIds.Count >= MaxServerCount)
            {
                var idBack = ContainerUtils.Last(ServerIds);
                ServerIds.Remove(idBack);
            }

            ServerIds.Insert(0, id);
            UIRedPointManager.Instance.Clear();
        }

        /// <summary>
        /// 取最新的服务器id
        /// </summary>
        public int GetDefaultServerID()
        {
            var newOne = ManagerMediator.ConfigManager.ServerListConfig.GetFirstServer();
            // -1 is returned when the config yields no first server.
            return newOne == null ? -1 : newOne.Id;
        }

        /// <summary>
        /// 是否开启手机震动
        /// </summary>
        public bool IsShakeEffectOn = true;

        /// <summary>
        /// 是否开启游戏音效
        /// </summary>
        public bool IsSoundEffectOn = true;

        /// <summary>
        /// 记录登录过的进入过的服务器名字及等级
        /// </summary>
        public AccountServerDataSerializableDictionary AccountServerInfoList = new AccountServerDataSerializableDictionary();

        /// <summary>
        /// 是否上传日志文件(断线重连日志上限5个，异常日志上限10个)
        /// </summary>
        public bool IsUploadLogFiles = true;
        
        /// <summary>
        /// 是否开启背景音乐
        /// </summary>
        public bool IsMusicOn;

        [System.Serializable]
        public class AccountServerData
        {
            public string RoleName;
            /// <summary>
            /// The level is kept as text, as passed to SetSystemSettingPlayerInfo.
            /// </summary>
            public string RoleLevel;

            public AccountServerData(string roleName, string roleLevel)
            {
                RoleName = roleName;
                RoleLevel = roleLevel;
            }
        }

        public QualityLevel QualityLevel;
        public string Name;
        public string IdCard;
        public int TodayOnlineTime;
        public long StopTime;
        public long EndTime;
    }
}
