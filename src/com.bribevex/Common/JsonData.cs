using System;

namespace com.bribevex.Common
{
    // 配置/存档类的基类: 子类按 UnityEngine.JsonUtility 的规则(公有字段和 [SerializeField] 私有字段)读写
    [Serializable]
    public abstract class JsonData
    {
    }
}
