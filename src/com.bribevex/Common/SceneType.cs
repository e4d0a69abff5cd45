namespace com.bribevex.Common
{
    /// <summary>
    /// 场景类型,用于标识是哪种场景
    /// </summary>
    public enum SceneType
    {
        /// <summary>
        /// 游戏场景
        /// </summary>
        Game = 0,
        
        /// <summary>
        /// 登陆场景
        /// </summary>
        Login = 1,
        
        /// <summary>
        /// 场景载入
        /// </summary>
        SceneLoader = 2,
        
        /// <summary>
        /// 主界面
        /// </summary>
        Hall = 3,

        /// <summary>
        /// 战斗
        /// </summary>
        Combat = 4,
    }
}
