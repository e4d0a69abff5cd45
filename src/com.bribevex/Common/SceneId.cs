namespace com.bribevex.Common
{
    /// <summary>
    /// 场景Id,用于标识场景
    /// </summary>
    public enum SceneId
    {
        //登陆场景
        SceneLoader = 1,
        
        /// <summary>
        /// Numbering starts at 1, so 0, the default, matches no scene.
        /// </summary>
        Login = 2,

        /// <summary>
        /// 主界面
        /// </summary>
        Hall = 3
    }
}
