/*
 * Skin panel holding two scroll lists, one for ball skins and one for table icons. On every show,
 * both lists re-register and are then initialised with this view as their owner. RefreshBall and
 * RefreshTableIcon each redraw one list, and hiding the view restarts the model's red-package
 * timer.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 个性化界面: 选择球的皮肤和桌布图标
    /// </summary>
    public class BallGeXingHuaUIView : BallBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/Ball")]
        public BallScrollView BallScrollView;
        [AutoUIInject("Panel/TableIcon")]
        public TableIconScrollView TableIconScrollView;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            //注入时界面尚未激活, 找不到列表内容节点; 显示后再找一次
            BallScrollView.OnRegister();
            TableIconScrollView.OnRegister();
            // Init runs only after both OnRegister calls, so each list has found its content node
            // before it is filled.
            BallScrollView.Init(this);
            TableIconScrollView.Init(this);
        }

        public void RefreshBall()
        {
            BallScrollView.RefreshAll();
        }

        public void RefreshTableIcon()
        {
            TableIconScrollView.RefreshAll();
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.RestartCheckRedPackageTime();
        }
    }
}
