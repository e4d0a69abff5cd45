/*
 * Empty service contract and its implementation; GameContext binds GSService as the cross-context
 * singleton behind IGSService.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    public interface IGSService
    {
    }

    public class GSService : IGSService
    {
    }
}
