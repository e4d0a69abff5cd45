/*
 * Sorting order values for layers, from lowest to highest. Negative values are for terrain and
 * backgrounds, 0 to 10 for normal content, then come the foreground (20s), top (30s), highlight
 * (40) and highest (100 and up).
 */
namespace com.bribevex.Common
{
    public enum SortingLayerType
    {
        Lowest = -100,
        /// <summary>
        /// 地面
        /// </summary>
        Terrain = -5,
        /// <summary>
        /// 用于放置一些特殊的不希望被别人覆盖的界面
        /// </summary>
        UILowest = -4,
        UIBackground=-3,//背景层
        UIBackgroundPlus1 = -2,
        UIBackgroundPlus2 = -1,

        Default = 0,    // 常规
        DefaultPlus1 = 1,
        DefaultPlus2 = 2,
        DefaultPlus3 = 3,
        DefaultPlus4 = 4,
        DefaultPlus5 = 5,
        DefaultPlus6 = 6,
        DefaultPlus7 = 7,
        DefaultPlus8 = 8,
        DefaultPlus9 = 9,
        DefaultPlus10 = 10,

        UIForeground=20,//前景
        UIForegroundPlus1 = 21,
        UIForegroundPlus2 = 22,
        
        UITop = 30,//上层
        UITopPlus1 = 31,
        UITopPlus2 = 32,
        UIHighlight = 40,

        Highest = 100,  // 测试界面、引导、奖励等
        Default3D = 101,
        DefaultPlus13D = 102,
        /// <summary>
        /// Max has no explicit value, so it becomes 103, one more than DefaultPlus13D (102).
        /// </summary>
        Max,
    }
}
