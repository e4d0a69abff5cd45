namespace com.bribevex.Common
{
    /// <summary>
    /// 游戏模式
    /// </summary>
    public enum StageBattleType
    {
        /// <summary>
        /// Player to Environment：闯关模式
        /// </summary>
        Pve,
        /// <summary>
        /// Player to Player
        /// </summary>
        Pvp
    }
}
