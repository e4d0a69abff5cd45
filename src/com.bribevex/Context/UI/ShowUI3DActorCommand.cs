/*
 * Puts a 3D actor in front of the UI 3D camera by making a new floor node under the camera, moving
 * the floor forward, storing it on the actor controller and parenting the actor to it.
 */
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 把3D演员放到UI3D摄像机前的地台上展示(HideUI3DActorCommand收回)
    /// </summary>
    public class ShowUI3DActorCommand : UIBaseCommand
    {
        [Inject] public IUI3DActorController IUI3DActorController { get; set; }

        public override void Execute()
        {
            // Does nothing if the actor already has a floor, so repeated calls never stack floors,
            // or if there is no UI 3D camera.
            if (null != IUI3DActorController.UIFloor || null == UIModel.UI3DCamera)
            {
                return;
            }
            Transform camera = UIModel.UI3DCamera.transform;
            var floor = new GameObject("UIFloor").transform;
            floor.SetParent(camera, false);
            // This is a local offset along the camera's view axis: a distance of 5 puts the floor
            // 5 units in front of the camera.
            floor.localPosition = Vector3.forward * UIModel.UI3DActorCameraDistance;
            IUI3DActorController.UIFloor = floor;
            IUI3DActorController.Transform.SetParent(floor, false);
            TransformHelper.Reset(IUI3DActorController.Transform);
        }
    }
}
