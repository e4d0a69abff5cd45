/*
 * Extension that joins a string array in order, returning empty for a null array.
 */
namespace com.bribevex.Common
{
    public static class StringArrayUtils
    {
        // 依次拼接, 同 StringUtils.LinkText(params string[])
        public static string LinkText(this string[] strings)
        {
            return strings == null ? string.Empty : string.Concat(strings);
        }
    }
}
