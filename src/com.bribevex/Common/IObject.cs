namespace com.bribevex.Common
{
    public interface IObject
    {
        ulong Guid { get; }
        /// <summary>
        /// This is only a flag; the object is torn down by Destroy, not by setting it.
        /// </summary>
        bool IsNeedDestroy { get; set; }
        /// <summary>
        /// 每帧update
        /// </summary>
        /// <param name="deltaTimeInSecond"></param>
        void Tick(float deltaTimeInSecond);

        /// <summary>
        /// 物理帧Update
        /// </summary>
        /// <param name="deltaTimeInSecond"></param>
        void FixedTick(float deltaTimeInSecond);

        /// <summary>
        /// 当对象销毁时调用
        /// </summary>
        void Destroy();

        string ToString();
    }
}
