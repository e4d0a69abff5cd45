/*
 * Holds the red-point name enumeration, which declares no members.
 */
namespace com.bribevex.Context.UI
{
    public static class RedPointNameDefine
    {
        /// <summary>红点Id(UIRedPointManager.InitRedPoint建树时给出)的名字</summary>
        public enum RedPointNameType
        {
        }
    }
}
