/*
 * Persistent singleton for ZiYuanKuangBuilder that exposes an Init method.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.ZhenYing
{
    /// <summary>
    /// 资源矿建造者
    /// </summary>
    public class ZiYuanKuangBuilder : UnitySingletonPersistent<ZiYuanKuangBuilder>
    {
        public void Init()
        {
            
        }
    }
}
