/*
 * Sets the visibility of every open UI view to the injected flag by walking the UI model's list of
 * active views.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示或隐藏全部打开着的界面
    /// </summary>
    public class ShowHideAllUICommand : UIBaseCommand
    {
        [Inject] public bool IsShow { get; set; }

        public override void Execute()
        {
            foreach (UILoadState loadState in UIModel.ActiveUIViews)
            {
                // Null entries and entries without a view are skipped, so the loop never touches a
                // missing view.
                if (null != loadState && null != loadState.UIView)
                {
                    loadState.UIView.IsVisible = IsShow;
                }
            }
        }
    }
}
