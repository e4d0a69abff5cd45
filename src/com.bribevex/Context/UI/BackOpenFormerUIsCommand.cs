/*
 * Reopens the newest full-screen UI on the stack that may be returned to, along with its popups.
 * Entries above it that cannot be shown are dropped. If the stack empties, it opens EmptyUIName as
 * a fallback, but only when that value is a defined enum member.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	
	using UnityEngine;
	using System.Collections.Generic;
	
	public class BackOpenFormerUIsCommand : UIBaseCommand
	{
		/// <summary>
		/// The close commands dispatch the invalid enum value here, so no fallback UI opens after
		/// an ordinary close.
		/// </summary>
		[Inject]
		public UIDefine.Name EmptyUIName {get; set;}

		public override void Execute()
		{
			// Walks from the newest full-screen entry backwards, so RemoveAt(i) never shifts an
			// index that is still to be visited.
			for (int i = this.UIModel.FullScreenUINames.Count - 1; i >= 0; i--)
			{
				if (UIView.CanBackOpenTo(this.UIModel.FullScreenUINames[i]))
				{
					if (ShowUI(this.UIModel.FullScreenUINames[i]))
					{
						// Names are collected first and removed after the loop, because removing
						// from the list while indexing through it would skip entries.
						List<UIDefine.Name> removePopupUINames = new List<UIDefine.Name>();
						for (int j = 0; j < this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]].Count; j++)
						{
							if (UIView.CanBackOpenTo(this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]][j]))
							{
								if (!ShowUI(this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]][j]))
								{
									removePopupUINames.Add(this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]][j]);
								}
							}
							else
							{
								removePopupUINames.Add(this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]][j]);
							}
						}
						for(int j=0;j<removePopupUINames.Count;j++)
						{
							this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[i]].Remove(removePopupUINames[j]);
						}
						// Stops with the reopened screen still on the stack. Every newer entry has
						// already been removed by the lines below.
						break;
					}
				}
				// Reached when the entry cannot be returned to or is already active. The entry and
				// its popup list are both dropped.
				this.UIModel.PopupUINames.Remove(this.UIModel.FullScreenUINames[i]);
				this.UIModel.FullScreenUINames.RemoveAt(i);
			}
			if(this.UIModel.FullScreenUINames.Count <= 0)
			{
				if(TypeUtils.IsEnumDefined<UIDefine.Name>(this.EmptyUIName))
				{
					this.UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam(){UIName=this.EmptyUIName});
				}
			}
		}

		/// <summary>
		/// Returns false without loading when the UI is already active; that is logged unless the
		/// UI is SceneLoading. Otherwise it starts an asynchronous load and returns true at once,
		/// so true does not mean the view loaded. A failed load only logs.
		/// </summary>
		private bool ShowUI(UIDefine.Name uiName)
		{
			UIView view = this.UIModel.GetActiveUI(uiName);
			if (null != view)
			{
				if (UIDefine.Name.SceneLoading != uiName)
				{
					LogManager.LogError("返回打开一个已经打开的界面了", uiName);
				}
				return false;
			}
			ContextEntranceUtils.StaticStartCoroutine(this.UIModel.CreateUIView(uiName, (UILoadState uiLoadState) =>
			{
				UIView uiView = uiLoadState.UIView;
				if (null == uiView)
				{
					LogManager.LogError("Can not instantiate ui ", uiName);
					return;
				}
				UIDefine.OpenType type = this.UIModel.GetUIType(uiName);
				if (UIDefine.OpenType.FullScreen == type)
				{
				}
				else if (UIDefine.OpenType.PopUp == type)
				{
					// Runs before the new state is added, so this is the UI underneath. Turning
					// off its raycasts lets only the popup take input.
					UIView topUI = this.UIModel.GetTopActiveUI();
					if(topUI)
					{
						topUI.IsBlocksRaycasts = false;
					}
				}
				this.UIModel.ActiveUIViews.Add(uiLoadState);
				uiView.Show(true, null, true);
			}));
			return true;
		}

	}

}
