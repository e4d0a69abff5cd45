/*
 * Command bound to SendCGMessageSignal. Its nested CommandParam carries the message, a response
 * callback and two ignore flags, and the instance dispatched with the signal arrives through
 * Param.
 */
using System;
using com.bribevex.Common;
using com.bribevex.SDK;
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game
{
    public class SendCGMessageCommand : GameBaseCommand
    {
        public class CommandParam
        {
            public object Message;
            public Action ResponseCallback;
            public bool IgnoreMinSendMessageInterval;
            public bool IgnoreReconnect;
        }

        [Inject] public CommandParam Param { get; set; }

        public override void Execute()
        {
        }
    }
}
