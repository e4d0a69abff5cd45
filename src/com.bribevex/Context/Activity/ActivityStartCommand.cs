/*
 * The command passed as the activity start command; its Execute does nothing, so starting runs no
 * activity logic.
 */
using strange.extensions.command.impl;
using com.bribevex.Common;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.impl;
using com.bribevex.Context;

namespace com.bribevex.Context.Activity
{
    public class ActivityStartCommand : CommandBase
    {
        public override void Execute()
        {

        }
    }
}
