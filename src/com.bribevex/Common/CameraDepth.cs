namespace com.bribevex.Common
{
    /// <summary>
    /// A higher depth renders later, so the scene draws first, then 2D UI, then 3D UI, with the
    /// highlight cameras above all.
    /// </summary>
    public enum CameraDepth
    {
        /// <summary>
        /// 场景
        /// </summary>
        Scene = -1,
        /// <summary>
        /// 2D层
        /// </summary>
        UI2D = 10,
        /// <summary>
        /// 3D层
        /// </summary>
        UI3D = 11,
        /// <summary>
        /// 场景高亮
        /// </summary>
        SceneHighlight = 20,
        /// <summary>
        /// 2D层高亮
        /// </summary>
        UI2DHighlight = 21,
        /// <summary>
        /// 3D层高亮
        /// </summary>
        UI3DHighlight = 22,
    }
}
