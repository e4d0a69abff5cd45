/*
 * Exposes CreateElements as AddElements, which appends count new elements after the existing ones
 * using the callbacks from the last Init.
 */
namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 可在末尾追加元素的滚动列表内容
    /// </summary>
    public class UISmartScrollViewContent : UIScrollViewContent
    {
        public void AddElements(int count)
        {
            CreateElements(count);
        }
    }
}
