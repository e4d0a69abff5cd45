/*
 * Builds the UI layer's StrangeIoC context. It binds the shared signals of UISignalManager to
 * their commands and pairs the message-box view types with their mediators. The bindings are made
 * on the signal objects held by UISignalManager.Instance.
 */
using com.bribevex.Common;
using com.bribevex.Context.Game.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI 层 MVCS 上下文
    /// </summary>
    public class UIContext : SignalMVCSContext<UIStartSignal>
    {
        public UIContext(UnityEngine.MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// Passes the signal manager and model singletons and UIStartCommand to the generic
        /// MapBindings helper. It then binds one command to each UISignalManager signal, covering
        /// all fifteen, and each signal goes to the command with the matching name.
        /// </summary>
        protected override void MapBindings()
        {
            // 绑定 Signal 相应的 Model 和 Command
            this.MapBindings<UISignalManager, UIModel, UIStartCommand>(UISignalManager.Instance,
                UIModel.Instance);
            // 绑定公共信号和命令
            CommandBinder.Bind(UISignalManager.Instance.OpenUISignal).To<OpenUICommand>();
            CommandBinder.Bind(UISignalManager.Instance.BackOpenFormerUIsSignal).To<BackOpenFormerUIsCommand>();
            CommandBinder.Bind(UISignalManager.Instance.CloseUISignal).To<CloseUICommand>();
            CommandBinder.Bind(UISignalManager.Instance.CloseUIAndPromptSignal)
                .To<CloseUIAndPromptCommand>();
            CommandBinder.Bind(UISignalManager.Instance.CloseAllUIBeforeChangeSceneSignal)
                .To<CloseAllUIBeforeChangeSceneCommand>();
            CommandBinder.Bind(UISignalManager.Instance.ShowPromptSignal).To<ShowPromptCommand>();
            CommandBinder.Bind(UISignalManager.Instance.ShowHideAllUISignal)
                .To<ShowHideAllUICommand>();
            CommandBinder.Bind(UISignalManager.Instance.QiPaoSignal).To<QiPaoCommand>();
            CommandBinder.Bind(UISignalManager.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();
            CommandBinder.Bind(UISignalManager.Instance.ReturnToMainUISignal).To<ReturnToMainUICommand>();
            // The show and hide 3D actor signals go to two separate commands, both carrying an
            // IUI3DActorController.
            CommandBinder.Bind(UISignalManager.Instance.ShowUI3DActorSignal).To<ShowUI3DActorCommand>();
            CommandBinder.Bind(UISignalManager.Instance.HideUI3DActorSignal).To<HideUI3DActorCommand>();
            CommandBinder.Bind(UISignalManager.Instance.AddExpPromptSignal).To<AddExpPromptCommand>();
            CommandBinder.Bind(UISignalManager.Instance.ZhanLiChangePromptSignal).To<ZhanLiChangePromptCommand>();
            CommandBinder.Bind(UISignalManager.Instance.ShowOrHideSceneBackgroundSignal).To<ShowOrHideSceneBackgroundCommand>();
            
            #region MVCS Registration

            // Pairs each message-box view type with its mediator type through BindUIView; each new
            // dialog style needs its own line here.
            this.BindUIView<MessageBoxUIView, MessageBoxUIMediator>();
            this.BindUIView<MessageBox1UIView, MessageBox1UIMediator>();
            this.BindUIView<MessageBox2UIView, MessageBox2UIMediator>();
            this.BindUIView<MessageBox3UIView, MessageBox3UIMediator>();
            this.BindUIView<MessageTextBoxUIView, MessageTextBoxUIMediator>();

            //对话框样式
            this.BindUIView<MessageBoxBuyUIView, MessageBoxBuyUIMediator>();
            this.BindUIView<MessageBoxConnectionUIView, MessageBoxConnectionUIMediator>();

            #endregion
        }
}
}
