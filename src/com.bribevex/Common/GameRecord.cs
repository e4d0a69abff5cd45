/*
 * Keeps three layers of locally stored settings: system-wide, per account and per role. Each layer
 * is serialized to JSON and written through PlayerPrefsSystem under its own key: the fixed
 * "SystemSetting" key, the account name, or the role id as text. The constructor loads the system
 * layer at once, and the account layer loads lazily from System.LastAccount. The role layer needs
 * RoleId set before it can read anything. SaveAccoundInfo switches accounts if needed and then
 * writes all three layers through Save.
 */
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 注:请不要添加其他无用的信息,如果添加重复的,请以请求的方式固定在GameRecord中
    /// </summary>
    public class GameRecord
    {
        /// <summary>
        /// -1 means no role has been chosen yet, and LoadRole and SaveRole both refuse to touch
        /// storage while it holds this value.
        /// </summary>
        private long _roleId = -1;
        private const string _systemSettingKey = "SystemSetting";

        private SystemSetting _system;
        private AccountSetting _account;
        private RoleSetting _role;

        /// <summary>
        /// 系统配置,和账号无关的东西,共享的设置放此处
        /// </summary>
        public SystemSetting System
        {
            get
            {
                if (_system == null)
                {
                    LoadSystem();
                }

                return _system;
            }
        }

        /// <summary>
        /// 账号
        /// </summary>
        public AccountSetting Account
        {
            get
            {
                // After construction the _system check always passes, since LoadSystem never
                // leaves it null, so reading Account loads the last account's record or a fresh
                // empty one.
                if (_account == null && _system != null)
                {
                    LoadAccount(System.LastAccount);
                }

                return _account;
            }
        }

        /// <summary>
        /// 角色
        /// </summary>
        public RoleSetting Role
        {
            get
            {
                if (_role == null)
                {
                    LoadRole();
                }

                return _role;
            }
        }

        /// <summary>
        /// roleId带load逻辑的属性,使用此属性时注意性能消耗
        /// </summary>
        public long RoleId
        {
            // Every assignment rereads the role from storage, even when the id is unchanged;
            // setting 10025 loads the JSON stored under the key "10025".
            set
            {
                _roleId = value;
                LoadRole();
            }
            get { return _roleId; }
        }

        public GameRecord()
        {
            Load();
        }

        private void Load()
        {
            LoadSystem();
        }

        public void SaveAccoundInfo(string account, string password)
        {
            // Reuses the channel and SDK data already stored for the current account, so only the
            // name and password change.
            SaveAccoundInfo(account, password, Account.LastChannel, Account.SDKData);
        }

        public void SaveAccoundInfo(string account, string password, string channelID, SDKData sDKData)
        {
            if (string.IsNullOrEmpty(account))
            {
                return;
            }

            if (_system == null)
            {
                LoadSystem();
            }

            // On a switch the account record is replaced by the new account's stored one, a role
            // that was already loaded is reloaded for the current RoleId, and the red point state
            // is cleared.
            if (System.LastAccount != account)
            {
                System.LastAccount = account;
                LoadAccount(account);
                if (_role != null)
                {
                    LoadRole();
                }

                UIRedPointManager.Instance.Clear();
            }

            if (_account == null)
            {
                LoadAccount(account);
            }

            // These land in the new account's record after a switch, and Save then writes it under
            // the new LastAccount key.
            _account.LastPassword = password;
            _account.LastChannel = channelID;
            _account.SDKData = sDKData;
            Save();
        }

        /// <summary>
        /// 保留的接口,保存系统信息
        /// </summary>
        public void Save()
        {
            // Each of the three writes flushes PlayerPrefs to disk separately, because Save below
            // passes true for immediate saving.
            SaveSystem();
            SaveAccount();
            SaveRole();
        }

        // 加载系统信息
        public void LoadSystem()
        {
            var json = Load(_systemSettingKey);
            // A missing key, an empty value or JSON that does not yield a SystemSetting all end in
            // a default SystemSetting.
            _system = string.IsNullOrEmpty(json) ? null : JsonUtil.ImportFromJsonContent(json, typeof(SystemSetting)) as SystemSetting;
            _system = _system ?? new SystemSetting();
        }

        // 保存系统信息
        public void SaveSystem()
        {
            if (_system == null)
            {
                return;
            }

            Save(_systemSettingKey, JsonUtil.ToJson(_system, false));
        }

        // 加载账户信息
        public void LoadAccount(string account)
        {
            var json = Load(account);
            _account = string.IsNullOrEmpty(json) ? null : JsonUtil.ImportFromJsonContent(json, typeof(AccountSetting)) as AccountSetting;
            _account = _account ?? new AccountSetting();
        }

        // 保存账户信息
        public void SaveAccount()
        {
            // Without a LastAccount there is no key to write under, so nothing is saved.
            if (_account == null || _system == null || string.IsNullOrEmpty(_system.LastAccount))
            {
                return;
            }

            Save(_system.LastAccount, JsonUtil.ToJson(_account, false));
        }

        // 加载角色信息
        private void LoadRole()
        {
            // While _roleId is -1 the method logs and returns, leaving the previously loaded role
            // in place, or a new empty one if none was loaded.
            if (_role == null)
            {
                _role = new RoleSetting();
            }

            if (_roleId == -1)
            {
                LogManager.LogError("LoadRole _roleId is invalid!");
                return;
            }

            var json = Load(_roleId.ToString());
            if (!string.IsNullOrEmpty(json))
            {
                _role = JsonUtil.ImportFromJsonContent(json, typeof(RoleSetting)) as RoleSetting;
            }
            else
            {
                _role = new RoleSetting();
            }
        }

        // 保存角色信息
        public void SaveRole()
        {
            if (_roleId == -1)
            {
                LogManager.Log("SaveRole _roleId is invalid!（可能调用时机太早）");
                return;
            }

            if (_role == null)
            {
                return;
            }

            Save(_roleId.ToString(), JsonUtil.ToJson(_role, false));
        }

        private string Load(string key)
        {
            return PlayerPrefsSystem.Instance.GetString(key, "");
        }

        private void Save(string sKey, string sValue)
        {
            PlayerPrefsSystem.Instance.SetString(sKey, sValue, true);
        }

        public void SetSystemSettingPlayerInfo(int lastServerId, string playerName = "", string playerLevel = "")
        {
            // Works on the shared ManagerMediator.GameRecord instance; an existing server entry
            // has its name and level overwritten, otherwise a new entry is added, and the system
            // layer is then written at once.
            if (ManagerMediator.GameRecord.System.AccountServerInfoList.ContainsKey(lastServerId))
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleName = playerName;
                ManagerMediator.GameRecord.System.AccountServerInfoList[lastServerId].RoleLevel = playerLevel;
            }
            else
            {
                ManagerMediator.GameRecord.System.AccountServerInfoList.Add(lastServerId,
                    new SystemSetting.AccountServerData(playerName, playerLevel));
            }
            SaveSystem();
        }
    }
}
