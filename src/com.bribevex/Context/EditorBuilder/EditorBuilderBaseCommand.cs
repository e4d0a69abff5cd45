/*
 * Base for commands of the EditorBuilder context, adding injection of its model and signal manager
 * on top of CommandBase.
 */
using com.bribevex.Context.UI;
using com.bribevex.Common;
using strange.extensions.command.impl;
using UnityEngine;

namespace com.bribevex.Context.EditorBuilder
{
    public abstract class EditorBuilderBaseCommand : CommandBase
    {
        [Inject]
        public EditorBuilderModel Model { get; set; }

        [Inject]
        public EditorBuilderSignalManager SignalManager { get; set; }
    }
}
