using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可带图文混排(表情)和超链接标记的文字
    /// </summary>
    public class LinkImageText : Text
    {
    }
}
