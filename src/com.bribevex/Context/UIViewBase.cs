/*
 * Abstract layer over ViewBase that adds no members.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context
{
    public abstract class UIViewBase : ViewBase
    {
      
    }
}
