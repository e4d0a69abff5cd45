namespace com.bribevex.Common
{
    /// <summary>
    /// 层级
    /// </summary>
    public enum Layer
    {
        /// <summary>
        /// 默认层
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// UI层
        /// </summary>
        UI = 5,
        
        /// <summary>
        /// 外部自定义层Id的开始
        /// </summary>
        UDFStart = 7,
        
        /// <summary>
        /// 3D层不受到后期效果
        /// </summary>
        UI3D = 8,
        
        /// <summary>
        /// 高光不受到后期效果
        /// </summary>
        SceneHighlight = 9,

        /// <summary>
        /// Each value must equal the layer index set in the project's layer settings, which Unity
        /// limits to 0 to 31. A mask for a layer is 1 &lt;&lt; value; for example, TankRole gives 1
        /// &lt;&lt; 15 = 32768.
        /// </summary>
        UI2DHighlight = 10,

        UI3DHighlight = 11,

        /// <summary>
        /// 地面
        /// </summary>
        Terrain = 13,

        /// <summary>
        /// 地面特效
        /// </summary>
        TerrainEffect = 14,
        
        /// <summary>
        /// 坦克角色层
        /// </summary>
        TankRole = 15,
        
        /// <summary>
        /// 坦克特效层
        /// </summary>
        TankEffect = 16,

        StandTable=17,

        /// <summary>
        /// Index 12 is unassigned here.
        /// </summary>
        Terrain_Surface=18,
        
        /// <summary>
        /// 地图
        /// </summary>
        Map=19,
    }
}
