/*
 * Abstract bases for activity commands: each gets the activity model, the activity signal manager
 * and IGSService injected. The message variant also receives the message payload for commands that
 * implement IMessageHandleCommand.
 */
using strange.extensions.command.impl;
using com.bribevex.Common;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.impl;
using com.bribevex.Context;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.Activity;

namespace com.bribevex.Context.Activity
{
    public abstract class ActivityBaseCommand : CommandBase
    {
        [Inject]
        public ActivityModel Model { get; set; }
        [Inject]
        public ActivitySignalManager SignalManager { get; set; }
        [Inject]
        public IGSService Service { get; set; }
        protected ActivityBaseCommand() : base()
        {
        }
    }

    public abstract class ActivityBaseMessageHandleCommand : ActivityBaseCommand, IMessageHandleCommand
    {
        /// <summary>
        /// Injected as object, so a subclass casts it to the payload type it handles.
        /// </summary>
        [Inject]
        public object MessageContent { get; set; }
        protected ActivityBaseMessageHandleCommand() : base()
        {
        }
    }
}
