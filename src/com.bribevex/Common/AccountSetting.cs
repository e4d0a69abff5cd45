/*
 * JsonUtility writes the public fields LastChannel and SDKData into the account's JSON;
 * LastPassword is never part of it.
 */
using System;

namespace com.bribevex.Common
{
    // 账号存档 (按账号名存于 PlayerPrefs)
    [Serializable]
    public class AccountSetting : JsonData
    {
        [NonSerialized] public string LastPassword; // 只留在内存, 不写入存档
        public string LastChannel;
        public SDKData SDKData;
    }
}
