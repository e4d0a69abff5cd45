/*
 * On each show, replaces the content text with the first open parameter and keeps the prefab text
 * as the default.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Player
{
    // 防沉迷提示 (AntiAddictionManager 打开): 显示打开参数中的提示文字 (没有则用预制体上的), 确定后关闭
    public class AntiAddictionUIView : UIView
    {
        [AutoUIInject("Panel/Content")]
        public Text Content;

        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Null parameters skip the update. Passing the current text as the default leaves it
            // unchanged when parameter 0 is absent.
            if (ShowParams != null)
            {
                Content.text = ShowParams.GetParam(0, Content.text);
            }
        }
    }
}
