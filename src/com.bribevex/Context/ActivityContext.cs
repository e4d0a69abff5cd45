/*
 * Sets up the activity scene's bindings: the shared signal manager, model and start command, plus
 * each UI view paired with its mediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.impl;
using com.bribevex.Context.UI;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Activity;
using com.bribevex.Activity;

namespace com.bribevex.Context
{
    public class ActivityContext : SignalMVCSContext<ActivityStartSignal>
    {
        public ActivityContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // The signal manager and model are passed as their Singleton instances, the same
            // objects that code such as OneDrawPlayPai reaches through Singleton<...>.Instance.
            MapBindings<ActivitySignalManager, ActivityModel, ActivityStartCommand>(Common.Singleton<ActivitySignalManager>.Instance, Common.Singleton<ActivityModel>.Instance);
            // Each BindUIView call pairs a view type with its mediator type; a new activity screen
            // needs its pair added to this list.
            BindUIView<ChipMainUIView, ChipMainUIMediator>();
            BindUIView<NewerAwardRecordUIView, NewerAwardRecordUIMediator>();
            BindUIView<NewerAwardUIView, NewerAwardUIMediator>();
            BindUIView<ServerGiftUIView, ServerGiftUIMediator>();
            BindUIView<MoneyMainUIView, MoneyMainUIMediator>();
            BindUIView<DividendUIView, DividendUIMediator>();
            BindUIView<AdScrpUIView, AdScrpUIMediator>();
            BindUIView<DividendScrpUIView, DividendScrpUIMediator>();
            BindUIView<GetXingScrpUIView, GetXingScrpUIMediator>();
        }
    }
}
