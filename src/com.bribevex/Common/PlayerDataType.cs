using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 玩家数据的定义, 玩家数据的注册和注销的全局类型使用这个
    /// </summary>
    [Flags]
    public enum PlayerDataType
    {
        /// <summary>
        /// This is a Flags enum: new members need distinct powers of two, and Invalid stays 0.
        /// </summary>
        Invalid = 0,
    }
}
