namespace com.bribevex.Context.Game3D.constants
{
    /// <summary>
    /// 小球身上的奖励buff: 星星(连击奖励金币)、红包
    /// </summary>
    public enum BallBuffType
    {
        empty,
        star,
        red,
    }
}
