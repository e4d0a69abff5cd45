/*
 * Abstract bases for broadcast UI mediators and views. Each receives GuangBoModel and
 * GuangBoSignalManager by injection, so subclasses can read broadcast state and reach its signals.
 */
using com.bribevex.Context.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.GuangBo
{
    public abstract class GuangBoBaseUIMediator : UIMediator
    {
        [Inject]
        public GuangBoModel Model { get; set; }

        [Inject]
        public GuangBoSignalManager SignalManager { get; set; }
    }

    public abstract class GuangBoBaseUIView : UIView
    {
        [Inject]
        public GuangBoModel Model { get; set; }

        [Inject]
        public GuangBoSignalManager SignalManager { get; set; }
    }
}
