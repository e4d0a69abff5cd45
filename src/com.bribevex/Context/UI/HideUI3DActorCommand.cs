/*
 * Tears down the 3D actor's UI floor: detaches the actor, resets its transform, destroys the floor
 * object and clears the reference, so a repeat call returns early.
 */
namespace com.bribevex.Context.UI
{
	using IUI3DActorController = com.bribevex.SDK.IUI3DActorController;
	using TransformHelper = com.bribevex.SDK.TransformHelper;
	
	using UnityEngine;
	
	public class HideUI3DActorCommand : UIBaseCommand
	{
		[Inject]
		public IUI3DActorController IUI3DActorController {get; set;}

		public override void Execute()
		{
			if(null == IUI3DActorController.UIFloor)
			{
				return;
			}
			// Unity destroys child objects along with their parent, so detaching first keeps the
			// actor alive if it sits under the floor.
			IUI3DActorController.Transform.parent = null;
			TransformHelper.Reset(IUI3DActorController.Transform);
			GameObject.Destroy(IUI3DActorController.UIFloor.gameObject);
			IUI3DActorController.UIFloor = null;
		}
	}
}
