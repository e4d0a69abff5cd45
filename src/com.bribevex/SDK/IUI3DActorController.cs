/*
 * Contract that ShowUI3DActorCommand uses to hang an actor's transform under a floor node in front
 * of the UI 3D camera.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 可以摆到UI3D摄像机前展示的3D演员
    /// </summary>
    public interface IUI3DActorController
    {
        Transform Transform { get; }

        /// <summary>展示时演员所站的地台(挂在UI3D摄像机下), 不展示时为null</summary>
        Transform UIFloor { get; set; }
    }
}
