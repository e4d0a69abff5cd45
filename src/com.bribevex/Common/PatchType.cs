/*
 * Patch scope: everything, or only resources, only code, or only data, numbered 0 to 3.
 */
namespace com.bribevex.Common
{
    public enum PatchType
    {
        All = 0,
        OnlyResource = 1,
        OnlyCode = 2,
        OnlyData = 3
    }
}
