/*
 * Game-level context. MapBindings registers the signal manager and model singletons together with
 * GameStartCommand, binds the service, and routes SendCGMessageSignal to its command. Start then
 * dispatches GameStartSignal once the base start-up has run.
 */
using com.bribevex.Common;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    public class GameContext : SignalMVCSContext<GameStartSignal>
    {
        public GameContext(MonoBehaviour view) : base(view)
        {
        }

        /// <summary>
        /// 游戏context启动
        /// </summary>
        public override IContext Start()
        {
            IContext res = base.Start();
            // Dispatched after base.Start so the bindings made in MapBindings already exist when
            // the start signal is handled; the base result is returned unchanged.
            InjectionBinder.GetInstance<GameStartSignal>().Dispatch();

            return res;
        }

        /// <summary>
        /// 绑定器
        /// </summary>
        protected override void MapBindings()
        {
            //SignalManager
            MapBindings<GameSignalManager, GameModel, GameStartCommand>(Singleton<GameSignalManager>.Instance,
                Singleton<GameModel>.Instance);

            //Service
            InjectionBinder.Bind<IGSService>().To<GSService>().ToSingleton().CrossContext();

            //Signal <--cmd
            CommandBinder.Bind(Singleton<GameSignalManager>.Instance.ServiceSignalManager.SendCGMessageSignal)
                .To<SendCGMessageCommand>();
        }
    }
}
