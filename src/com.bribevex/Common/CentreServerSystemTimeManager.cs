/*
 * Centre-server time manager adding nothing to the inherited SystemTimeManager.
 */
using System.Timers;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Common
{
    public class CentreServerSystemTimeManager : SystemTimeManager
    {
    }
}
