/*
 * Hides every tracked view, newest first, then empties the active list, the full-screen stack and
 * the popup map before a scene change. The scene-loading view lives in its own slot, not in
 * ActiveUIViews, so it is left as is.
 */
namespace com.bribevex.Context.UI
{
	public class CloseAllUIBeforeChangeSceneCommand : UIBaseCommand
	{
		public override void Execute()
		{
			for (int i = this.UIModel.ActiveUIViews.Count - 1; i >= 0; i--)
			{
				if (null != this.UIModel.ActiveUIViews[i] && null != this.UIModel.ActiveUIViews[i].UIView)
				{
					this.UIModel.ActiveUIViews[i].UIView.Hide();
				}
			}
			this.UIModel.ActiveUIViews.Clear();
			this.UIModel.FullScreenUINames.Clear();
			this.UIModel.PopupUINames.Clear();
		}
	}

}
