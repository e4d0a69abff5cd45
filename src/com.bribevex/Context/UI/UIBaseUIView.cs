/*
 * Abstract base for UI views that adds an injected UISignalManager property, through which a view
 * reaches the signals UIContext binds to UI commands.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using  System;
using UnityEngine.Events;
using Object = System.Object;
using strange.extensions.signal.impl;
using strange.extensions.pool.api;
using com.bribevex.SDK;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    public abstract class UIBaseUIView : UIView
    {
        [Inject] public UISignalManager SignalManager { get; set; }
    }
}
