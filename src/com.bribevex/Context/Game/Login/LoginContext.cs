/*
 * Wires the login module. It registers the login signal manager and model singletons together with
 * its start command, then pairs LoginUIView with LoginUIMediator.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginContext : SignalMVCSContext<LoginStartSignal>
    {
        public LoginContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<LoginSignalManager, LoginModel, LoginStartCommand>(Singleton<LoginSignalManager>.Instance,
                Singleton<LoginModel>.Instance);
            BindUIView<LoginUIView, LoginUIMediator>();
        }
    }
}
