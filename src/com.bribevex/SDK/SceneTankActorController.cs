/*
 * Adds nothing to ActorController: the constructor passes the prefab path, parent and transform
 * data straight to the base.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 站在场景里的演员: 由场景摄像机直接看到, 不画到界面的RawImage上
    /// </summary>
    public class SceneTankActorController : ActorController
    {
        public SceneTankActorController(string prefabPath, Transform parent, TransformHelper.TransformData transformData)
            : base(prefabPath, parent, transformData)
        {
        }
    }
}
