/*
 * Subclass of TweenBase that adds no members or behavior of its own.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    public class UIHideTween : TweenBase
    {
    }
}
