/*
 * Concrete subclass of UIViewBase that adds no members.
 */
using UnityEngine;

namespace com.bribevex.Context
{
    public class UIElementViewBase : UIViewBase
    {
    }
}
