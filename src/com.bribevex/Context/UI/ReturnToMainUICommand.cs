/*
 * Returns to the BallMain UI. In the Hall scene it opens it directly. From any other scene it
 * requests a change to Hall and passes BallMain as the UI name in the change parameters.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	using SceneId = com.bribevex.Common.SceneId;
	using ChangeSceneCommand = com.bribevex.Context.Game.Scene.ChangeSceneCommand;
	using SceneModel = com.bribevex.Context.Game.Scene.SceneModel;
	using SceneSignalManager = com.bribevex.Context.Game.Scene.SceneSignalManager;
	
	public class ReturnToMainUICommand : UIBaseCommand
	{
		public override void Execute()
		{
			if(Singleton<SceneModel>.Instance.CurrentSceneId == SceneId.Hall)
			{
				UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam(){UIName=UIDefine.Name.BallMain});
			}
			else
			{
				Singleton<SceneSignalManager>.Instance.CommandSignalManager.ChangeSceneSignal.Dispatch(new ChangeSceneCommand.CommandParam(){SceneId=SceneId.Hall, IsReturnToOldScene = true, UIName=UIDefine.Name.BallMain});
			}
		}
	}

}
