/*
 * Opens a UI by name along one of three paths. SceneLoading reuses a view cached in its own slot.
 * A name not yet on the full-screen stack is loaded and pushed. A name already on the stack
 * unwinds the stack back to it. Views are created by a coroutine, and the stack, the popup map and
 * ActiveUIViews are updated in the load callback. Until that callback runs, the UI is not tracked
 * anywhere.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	using com.bribevex.SDK;
	
	using UnityEngine;
	using System;
	using System.Collections.Generic;
	using Object = UnityEngine.Object;
	using Action = System.Action;
	
	public class OpenUICommand : UIBaseCommand
	{
		
		/// <summary>
		/// FinishCallback runs after the view's Show. It does not run when loading fails, and it
		/// does not run when ShowNewUI re-shows an already active UI.
		/// </summary>
		public class CommandParam
		{
			private UIDefine.Name _uiName;
			private object[] _showParams;
			private System.Action<UILoadState> _finishCallback;
			
			public UIDefine.Name UIName
			{
				get
				{
					return this._uiName;
				}
				set
				{
					this._uiName = value;
				}
			}
			
			public object[] ShowParams
			{
				get
				{
					return this._showParams;
				}
				set
				{
					this._showParams = value;
				}
			}
			
			public System.Action<UILoadState> FinishCallback
			{
				get
				{
					return this._finishCallback;
				}
				set
				{
					this._finishCallback = value;
				}
			}
			
		}
		
		[Inject]
		public CommandParam Param {get; set;}
		
		public override void Execute()
		{
			if (UIDefine.Name.SceneLoading == Param.UIName)
			{
				ShowSceneLoadingUI();
				return;
			}

			if (!this.UIModel.FullScreenUINames.Contains(Param.UIName))
			{
				ShowNewUI();
			}
			else
			{
				ShowOpenedUI();
			}
		}
		
		private void ShowSceneLoadingUI()
		{
			if(null != this.UIModel.SceneLoadingUILoadState)
			{
				UIView uiView = this.UIModel.SceneLoadingUILoadState.UIView;
				if (null == uiView)
				{
					LogManager.LogError("Can not instantiate ui ", Param.UIName);
					return;
				}
				uiView.Show(true, Param.ShowParams, false);
				if (Param.FinishCallback != null)
				{
					Param.FinishCallback(this.UIModel.SceneLoadingUILoadState);
				}
				return;
			}
			ContextEntranceUtils.StaticStartCoroutine(this.UIModel.CreateUIView(Param.UIName, (UILoadState uiLoadState) =>
			{
				// Stored before the null check, so after a failed load, later calls reach the
				// cached branch and log the error again.
				this.UIModel.SceneLoadingUILoadState = uiLoadState;
				UIView uiView = uiLoadState.UIView;
				if (null == uiView)
				{
					LogManager.LogError("Can not instantiate ui ", Param.UIName);
					return;
				}
				uiView.Show(true, Param.ShowParams, false);
				if (Param.FinishCallback != null)
				{
					Param.FinishCallback(uiLoadState);
				}
			}));
		}
		/// <summary>
		/// If the UI is already active, it is moved to the end of ActiveUIViews to make it the top.
		/// If its view is still null, it is still loading, so the call logs and stops.
		/// </summary>
		private void ShowNewUI()
		{
			UILoadState loadState = this.UIModel.GetActiveUILoadState(Param.UIName);
			if (null != loadState)
			{
				this.UIModel.ActiveUIViews.Remove(loadState);
				this.UIModel.ActiveUIViews.Add(loadState);
				if (null == loadState.UIView)
				{
					LogManager.LogError(Param.UIName, "还没有加载完");
					return;
				}
				loadState.UIView.Show(true, Param.ShowParams, false);
				return;
			}
			if(UIDefine.OpenType.FullScreen == this.UIModel.GetUIType(Param.UIName))
			{
				// Set only for full-screen opens. The failure path below clears it and sets
				// OpenUIStartTime to -1. The success path leaves it as it is.
				Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
			}
			ContextEntranceUtils.StaticStartCoroutine(this.UIModel.CreateUIView(Param.UIName, (UILoadState uiLoadState) =>
			{
				UIView uiView = uiLoadState.UIView;
				if (null == uiView)
				{
					Singleton<UIModel>.Instance.OpenUIStartTime = -1;
					Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
					LogManager.LogError("Can not instantiate ui ", Param.UIName);
					return;
				}
				UIDefine.OpenType type = this.UIModel.GetUIType(Param.UIName);
				if (UIDefine.OpenType.FullScreen == type)
				{
					foreach(UILoadState ui in this.UIModel.ActiveUIViews)
					{
						if (null != ui && null != ui.UIView)
						{
							ui.UIView.Hide();
						}
					}
					// A new full-screen UI replaces everything visible, so every active view is
					// hidden and forgotten.
					this.UIModel.ActiveUIViews.Clear();
					this.UIModel.FullScreenUINames.Add(uiView.UIName);
					// Dictionary.Add throws on a duplicate key, so any stale list is removed
					// first. The new screen always starts with an empty popup list.
					if (this.UIModel.PopupUINames.ContainsKey(uiView.UIName))
					{
						this.UIModel.PopupUINames.Remove(uiView.UIName);
					}
					this.UIModel.PopupUINames.Add(uiView.UIName, new List<UIDefine.Name>());
				}
				else if (UIDefine.OpenType.PopUp == type)
				{
					UIView topUI = this.UIModel.GetTopActiveUI();
					if(null != topUI)
					{
						topUI.IsBlocksRaycasts = false;
					}
					if(this.UIModel.FullScreenUINames.Count > 0)
					{
					    // Popups opened with no full-screen UI on the stack are tracked in
					    // ActiveUIViews only.
					    this.UIModel.PopupUINames[this.UIModel.FullScreenUINames[this.UIModel.FullScreenUINames.Count-1]].Add(uiView.UIName);
					}
				}
				this.UIModel.ActiveUIViews.Add(uiLoadState);
				uiView.Show(true, Param.ShowParams, false);
				if (Param.FinishCallback != null)
				{
					Param.FinishCallback(uiLoadState);
				}
			}));
		}
		
		/// <summary>
		/// With the UI still active, it hides and untracks every popup, then re-shows the UI.
		/// Otherwise it hides everything and pops the stack down to the target, then reloads it.
		/// </summary>
		private void ShowOpenedUI()
		{
			UILoadState loadState = this.UIModel.GetActiveUILoadState(Param.UIName);
			if (null != loadState)
			{
				// Walks backwards because RemoveAt shifts later items. Popup names stay in
				// PopupUINames.
				for (int i = this.UIModel.ActiveUIViews.Count - 1; i >= 0; i--)
				{
					if (null != this.UIModel.ActiveUIViews[i] && null != this.UIModel.ActiveUIViews[i].UIView)
					{
						if (UIDefine.OpenType.PopUp == this.UIModel.GetUIType(this.UIModel.ActiveUIViews[i].UIView.UIName))
						{
							this.UIModel.ActiveUIViews[i].UIView.Hide();
							this.UIModel.ActiveUIViews.RemoveAt(i);
						}
					}
				}
				loadState.UIView.Show(true, Param.ShowParams, false);
				if (Param.FinishCallback != null)
				{
					Param.FinishCallback(loadState);
				}
				return;
			}
			for (int i = this.UIModel.ActiveUIViews.Count - 1; i >= 0; i--)
			{
				if (null != this.UIModel.ActiveUIViews[i].UIView)
				{
					this.UIModel.ActiveUIViews[i].UIView.Hide();
				}
			}
			this.UIModel.ActiveUIViews.Clear();
			
			// Pops entries newer than the target, together with their popup lists, and stops at
			// the target, leaving it on top. With stack [A, B, C] and target A, C and B go,
			// leaving [A]. The target is not pushed again when it reloads.
			for (int i = this.UIModel.FullScreenUINames.Count - 1; i >= 0; i--)
			{
				if (Param.UIName == this.UIModel.FullScreenUINames[i])
				{
					break;
				}
				this.UIModel.PopupUINames.Remove(this.UIModel.FullScreenUINames[i]);
				this.UIModel.FullScreenUINames.RemoveAt(i);
			}

			UIView topUI = this.UIModel.GetTopActiveUI();
			if(topUI && topUI.UIData.Id == Param.UIName)
			{
				LogManager.LogError("重新打开相同界面", Param.UIName);
				return;
			}

			ContextEntranceUtils.StaticStartCoroutine(this.UIModel.CreateUIView(Param.UIName, (UILoadState uiLoadState) =>
			{
				UIView uiView = uiLoadState.UIView;
				if (null == uiView)
				{
					LogManager.LogError("Can not instantiate ui ", Param.UIName);
					return;
				}
				UIDefine.OpenType type = this.UIModel.GetUIType(Param.UIName);
				if (UIDefine.OpenType.FullScreen == type)
				{
				}
				else if (UIDefine.OpenType.PopUp == type)
				{
					// Uses topUI as it was captured before the load started, not the top at
					// callback time.
					if(topUI)
					{
						topUI.IsBlocksRaycasts = false;
					}
				}
				this.UIModel.ActiveUIViews.Add(uiLoadState);
				uiView.Show(true, Param.ShowParams, false);
				if (Param.FinishCallback != null)
				{
					Param.FinishCallback(uiLoadState);
				}
			}));
		}
	}

}
