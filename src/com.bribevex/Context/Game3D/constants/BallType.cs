namespace com.bribevex.Context.Game3D.constants
{
    /// <summary>
    /// 小球类型: 普通数字球、彩虹球(可与任意数字球合并)、炸弹球
    /// </summary>
    public enum BallType
    {
        normal,
        color,
        bomb,
    }
}
