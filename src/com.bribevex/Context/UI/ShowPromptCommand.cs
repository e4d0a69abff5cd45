/*
 * Opens the prompt dynamic effect and, when it plays, writes the injected text into the first Text
 * component found under the effect's view.
 */
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 飘字提示: 显示一段文字, 过一会儿自动消失
    /// </summary>
    public class ShowPromptCommand : UIBaseCommand
    {
        [Inject] public string Content { get; set; }

        public override void Execute()
        {
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.Prompt).Play(viewGameObject =>
            {
                // The callback may get no view, or a view without a Text; in both cases the text
                // is left unchanged.
                if (null == viewGameObject) return;
                Text text = viewGameObject.GetComponentInChildren<Text>();
                if (null == text) return;
                text.text = Content;
            });
        }
    }
}
