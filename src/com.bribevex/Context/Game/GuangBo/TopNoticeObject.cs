namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 排队等待显示的一条顶部通知
    /// </summary>
    public class TopNoticeObject
    {
    }
}
