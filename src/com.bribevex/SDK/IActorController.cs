using System.Collections;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 3D演员(界面展示的机体等)
    /// </summary>
    public interface IActorController
    {
        /// <summary>生成演员的节点, isTakeObjFromPool时从prefabPoolManager取</summary>
        IEnumerator InstantiateAsync(bool isTakeObjFromPool, PrefabPoolManager prefabPoolManager, PrefabPoolManager.PrefabPriority priority);
    }
}
