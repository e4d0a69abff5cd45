namespace com.bribevex.Common
{
    /// <summary>
    /// This Tick has no fixed-step counterpart, unlike IObject.FixedTick.
    /// </summary>
    public interface IObjectManager
    {
        /// <summary>
        /// 推动对象管理器
        /// </summary>
        /// <param name="deltaTimeInSecond"></param>
        void Tick(float deltaTimeInSecond);

        /// <summary>
        /// 销毁所有的对象
        /// </summary>
        void Destroy();
    }
}
