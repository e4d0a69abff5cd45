/*
 * Builds a message box's text and button actions from a table template, then opens the box through
 * the normal UI-open path.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	using MessageBoxDictType = com.bribevex.Common.MessageBoxDictType;
	using TableTemplateMessageBox = com.bribevex.Common.TableTemplateMessageBox;
	
	public class OpenMessageBoxCommand : UIBaseCommand
	{
		
		/// <summary>
		/// Non-empty arguments override the template's title, content, warning and button text.
		/// ContentString2 always comes from the template. If no template row matches the enum's
		/// integer value, the constructor logs and returns with every field left at its default.
		/// </summary>
		public class CommandParam
		{
			public string TitleString;
			public string ContentString1;
			public int CurrencyTypeCount;
			public string ContentString2;
			public string WarningContentString;
			public System.Action ConfirmAction;
			public System.Action CancelAction;
			public string ConfirmString;
			public string CancelString;
			public UIDefine.Name MessageBoxUIName;

			public CommandParam(MessageBoxDictType messageBoxDictType, System.Action confirmAction = null, System.Action cancelAction = null, string title = null, string content = null, string warningContent = null, string confirmString = null, string cancelString = null, int currencyCount = 0, bool isClose = true)
			{
				TableTemplateMessageBox template = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)messageBoxDictType);
				if (null == template)
				{
					LogManager.LogError("无效的MessageBoxDictType:", messageBoxDictType);
					return;
				}
				
				this.TitleString = !string.IsNullOrEmpty(title) ? title : template.Title;
				this.ContentString1 = !string.IsNullOrEmpty(content) ? content : template.Content1;
				this.CurrencyTypeCount = currencyCount;
				this.ContentString2 = template.Content2;
				this.WarningContentString = !string.IsNullOrEmpty(warningContent) ? warningContent : template.WarningContent;

				if (null == confirmAction)
				{
					// The lambda reads MessageBoxUIName when it is invoked, not when it is built.
					// That is why the assignment at the end of the constructor still takes effect.
					this.ConfirmAction = () => Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(this.MessageBoxUIName);
				}
				else
				{
					this.ConfirmAction = () =>
					{
						confirmAction();
						// Closes only when both the template and the caller allow it. Either one
						// can keep the box open after confirm.
						if(template.IsClose && isClose)
						{
							Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(this.MessageBoxUIName);
						}
					};
				}

				if (null == cancelAction)
				{
					this.CancelAction = () => Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(this.MessageBoxUIName);
				}
				else
				{
					// A supplied cancel callback replaces the default close, so the box stays open
					// unless that callback closes it.
					this.CancelAction = () =>
					{
						cancelAction();
					};
				}
				this.ConfirmString = !string.IsNullOrEmpty(confirmString) ? confirmString : template.ConfirmText;
				this.CancelString = !string.IsNullOrEmpty(cancelString) ? cancelString : template.CancelText;
				this.MessageBoxUIName = template.UIName;
			}
		}
		
		[Inject]
		public CommandParam Param {get; set;}
		
		public override void Execute()
		{
			ShowMessageBox();
		}
		
		private void ShowMessageBox()
		{
			// The whole parameter object becomes the single show argument for the message-box
			// view.
			this.UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
			{
				UIName = this.Param.MessageBoxUIName,
				ShowParams = new object[] { this.Param }
			});
		}
	}

}
