/*
 * A UI Text whose bmpText property simply reads and writes the inherited text, with no extra
 * formatting.
 */
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 位图字体文字(如连击的"×n")
    /// </summary>
    public class BmpFontText : Text
    {
        public string bmpText
        {
            get { return text; }
            set { text = value; }
        }
    }
}
