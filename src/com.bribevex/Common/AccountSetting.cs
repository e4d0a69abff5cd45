using System;

namespace com.bribevex.Common
{
    // 账号存档 (按账号名存于 PlayerPrefs)
    [Serializable]
    public class AccountSetting : JsonData
    {
        public string LastPassword;
        public string LastChannel;
        public SDKData SDKData;
    }
}
