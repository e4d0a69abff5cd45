/*
 * Factory that wraps a prefab path, a camera and transform data in an ActorController without
 * instantiating anything. The caller later runs InstantiateAsync and hands the controller back to
 * DestroyObjectImmediately.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 3D演员的创建与销毁
    /// </summary>
    public class ActorObjectManager
    {
        /// <summary>按模型Id创建界面3D演员, 模型预制体为 Models/&lt;modelId&gt;</summary>
        public IActorController CreateUI3DActor(int modelId, Camera camera, TransformHelper.TransformData transformData)
        {
            // The model id becomes the prefab name inside the models folder, so id 1001 loads the
            // prefab named 1001.
            return CreateUI3DActor(PathUtils.CombinePath(PathUtils.ModelsResourcePath, modelId.ToString()), camera, transformData);
        }

        public IActorController CreateUI3DActor(string prefabPath, Camera camera, TransformHelper.TransformData transformData)
        {
            // A null camera gives a null parent, so the actor is not placed under any camera.
            return new ActorController(prefabPath, null != camera ? camera.transform : null, transformData);
        }

        /// <summary>
        /// Only ActorController instances are destroyed; null and other implementations are
        /// ignored.
        /// </summary>
        public void DestroyObjectImmediately(IActorController actorController)
        {
            (actorController as ActorController)?.Destroy();
        }
    }
}
