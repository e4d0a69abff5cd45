/*
 * A persistent singleton that creates GameRecord lazily on first read, starts the channel SDKs
 * through AllSDKManager.InitSDK in Init, and forwards each Tick to the InputDevice singleton.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// SDK管理: 本地存档, 启动渠道SDK, 每帧驱动输入设备
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        private GameRecord _gameRecord;

        /// <summary>
        /// Created on first access, so reading GameRecord never returns null.
        /// </summary>
        public GameRecord GameRecord => _gameRecord ?? (_gameRecord = new GameRecord());

        public void Init()
        {
            AllSDKManager.InitSDK();
        }

        public void Tick(float deltaTimeInSecond)
        {
            UnitySingletonPersistent<InputDevice>.Instance.Tick(deltaTimeInSecond);
        }

        public void FixedTick(float deltaTimeInSecond)
        {
            // 没有需要固定步长驱动的SDK
        }
    }
}
