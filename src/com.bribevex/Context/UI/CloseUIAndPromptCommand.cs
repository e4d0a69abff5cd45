/*
 * Closes one UI without reopening its popups. A popup is only hidden and untracked. A full-screen
 * UI also sends a close for each popup recorded under it, then returns to the previous screen with
 * no fallback.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	
	public class CloseUIAndPromptCommand : UIBaseCommand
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
			// Returns quietly for a name that is not active, so closing twice is harmless.
			UILoadState loadState = this.UIModel.GetActiveUILoadState(UIName);
			if (null == loadState)
			{
				return;
			}
			this.UIModel.ActiveUIViews.Remove(loadState);
			if (null != loadState.UIView)
			{
				loadState.UIView.Hide();
			}

            if (UIDefine.OpenType.PopUp == loadState.UIData.Type)
            {
                // Unlike CloseUICommand, this neither restores raycasts on the UI below nor
                // removes the popup from the popup map.
                return;
            }

			if (UIDefine.OpenType.FullScreen == loadState.UIData.Type)
			{
				this.UIModel.FullScreenUINames.Remove(UIName);
				// Expects a popup-map entry for this screen, as OpenUICommand creates when it
				// opens a full-screen UI. A missing key throws.
				foreach(UIDefine.Name uiKey in this.UIModel.PopupUINames[UIName])
				{
					this.UISignalManager.CloseUISignal.Dispatch(uiKey);
				}
				this.UIModel.PopupUINames.Remove(UIName);
				this.UISignalManager.BackOpenFormerUIsSignal.Dispatch(TypeUtils.GetEnumInvalid<UIDefine.Name>());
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
