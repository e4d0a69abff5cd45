namespace com.bribevex.Common
{
    //坦克受击方向
    public enum TankHitDirection
    {
        Invalid = -1,
        Forward = 0,    //正面
        Side = 1,       //侧面
        Backward = 2,   //背面
        /// <summary>
        /// Count stays last and equals the number of valid directions, 0 to 2.
        /// </summary>
        Count = 3,      //方向枚举数
    }
}
