/*
 * Small numeric helpers: divisions that yield 0 on a zero divisor instead of infinity or an
 * exception, and float equality within a fixed absolute tolerance.
 */
using System;

namespace com.bribevex.Common
{
    public static class MathUtils
    {
        private const float FloatTolerance = 0.000001f;

        // 除数为0时返回0
        public static float SafeDivideFloat(int dividend, int divisor)
        {
            // The cast before dividing keeps the fraction: 1 and 4 give 0.25, not 0.
            return divisor == 0 ? 0f : (float)dividend / divisor;
        }

        // 整除, 除数为0时返回0
        public static long SafeDivideLong(long dividend, long divisor)
        {
            return divisor == 0 ? 0L : dividend / divisor;
        }

        public static bool IsEqual(float a, float b)
        {
            return Math.Abs(a - b) < FloatTolerance;
        }
    }
}
