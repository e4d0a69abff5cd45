/*
 * Closes one UI and repairs the bookkeeping. Closing a full-screen UI drops it from the stack and
 * triggers a return to the previous screen. Closing a popup gives input back to the UI below it
 * and removes the popup from the newest screen's popup list.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	
	public class CloseUICommand : UIBaseCommand
	{
		[Inject]
		public UIDefine.Name UIName {get; set;}

		public override void Execute()
		{
			if(UIDefine.Name.SceneLoading == UIName)
			{
				CloseSceneLoadingUI();
				return;
			}

			UILoadState loadState = this.UIModel.GetActiveUILoadState(UIName);
			if (null == loadState)
			{
				return;
			}
			// Removed before GetTopActiveUI is called below, so the top is the UI that was
			// underneath.
			this.UIModel.ActiveUIViews.Remove(loadState);
			if (null != loadState.UIView)
			{
				loadState.UIView.Hide();
			}

			UIDefine.OpenType uiType = loadState.UIData.Type;
			if (UIDefine.OpenType.FullScreen == uiType)
			{
				this.UIModel.FullScreenUINames.Remove(UIName);
				this.UIModel.PopupUINames.Remove(UIName);
				this.UISignalManager.BackOpenFormerUIsSignal.Dispatch(TypeUtils.GetEnumInvalid<UIDefine.Name>());
			}
			else if (UIDefine.OpenType.PopUp == uiType)
			{
				UIView topUI = this.UIModel.GetTopActiveUI();
				if(topUI)
				{
					// Undoes the raycast block that OpenUICommand puts on the top UI when a popup
					// opens over it.
					topUI.IsBlocksRaycasts = true;
				}
				if(this.UIModel.FullScreenUINames.Count > 0)
				{
				    // Assumes the popup was recorded under the newest full-screen UI, which is
				    // where OpenUICommand adds it.
				    this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[this.UIModel.FullScreenUINames.Count-1]].Remove(UIName);
				}
			}
		}
		private void CloseSceneLoadingUI()
		{
			if(null == this.UIModel.SceneLoadingUILoadState || null == this.UIModel.SceneLoadingUILoadState.UIView)
			{
				return;
			}
			this.UIModel.SceneLoadingUILoadState.UIView.Hide();
		}
	}

}
