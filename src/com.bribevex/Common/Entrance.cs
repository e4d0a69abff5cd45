using com.bribevex.Common;

namespace com.bribevex.Common
{
    /// <summary>
    /// 游戏入口
    /// </summary>
    public enum Entrance
    {
        /// <summary>
        /// 游戏入口(正式运行)
        /// </summary>
        Game = 0,

        /// <summary>
        /// 编辑器编辑(编辑器下运行)
        /// </summary>
        EditorBuilder = 1,
    }
}
