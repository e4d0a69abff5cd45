/*
 * Bit flags for tank view events, starting at 2 (1 << 1).
 */
using System;

namespace com.bribevex.Common
{
    [Flags]
    public enum TankViewDataType
    {
        Invalid = 0,
        Create = 0x01 << 1,
        Destroy = 0x01 << 2,
        YinCang=0x01 << 3,
    }
}
