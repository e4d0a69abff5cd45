/*
 * Builds the ball game's dependency context, which starts from BallStartSignal. MapBindings
 * registers the shared signal manager and model singletons with BallStartCommand, routes the
 * double-click signal to its own command, and then pairs each ball-scene UI view with its
 * mediator.
 */
using strange.extensions.context.impl;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Ball
{
    public class BallContext : SignalMVCSContext<BallStartSignal>
    {
        public BallContext(MonoBehaviour view) : base(view)
        {

        }

        protected override void MapBindings()
        {
            // The singleton instances are passed in, so these bindings refer to the same objects
            // that Singleton<T>.Instance returns elsewhere.
            this.MapBindings<BallSignalManager, BallModel,
                BallStartCommand>(Singleton<BallSignalManager>.Instance, Singleton<BallModel>.Instance);

            // Strange creates a new ShowDoubleClickCommand and runs it on each dispatch of this
            // signal.
            CommandBinder.Bind(Singleton<BallSignalManager>.Instance.ShowDoubleClickSignal)
                .To<ShowDoubleClickCommand>();
            // Each call pairs a view type with the mediator Strange attaches when that view is
            // created.
            this.BindUIView<BallMainUIView, BallMainUIMediator>();
            this.BindUIView<BallEndUIView, BallEndUIMediator>();
            this.BindUIView<BallGeXingHuaUIView, BallGeXingHuaUIMediator>();
            this.BindUIView<BallLevelUpUIView, BallLevelUpUIMediator>();
            this.BindUIView<BallTableUIView, BallTableUIMediator>();
            this.BindUIView<TurntableUIView, TurntableUIMediator>();
            this.BindUIView<BallRestartUIView, BallRestartUIMediator>();
            this.BindUIView<RedPacketTiXianJiLuUIView, RedPacketTiXianJiLuUIMediator>();
            this.BindUIView<RedPacketTiXianUIView, RedPacketTiXianUIMediator>();
            this.BindUIView<BallGetSomethingSuccessUIView, BallGetSomethingSuccessUIMediator>();
            this.BindUIView<SettingUIView, SettingUIMediator>();
        }


    }
}
