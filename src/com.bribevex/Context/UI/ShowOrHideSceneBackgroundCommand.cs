/*
 * Shows the scene background with the injected sprite, or hides it, working on the background view
 * that UIStartCommand stores in the UI model.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 显示(并换上图片spriteId和spriteId+1)或隐藏场景背景
    /// </summary>
    public class ShowOrHideSceneBackgroundCommand : UIBaseCommand
    {
        [Inject] public bool IsShow { get; set; }
        [Inject] public SpriteId SpriteId { get; set; }

        public override void Execute()
        {
            SceneBackgroundElementView background = UIModel.SceneBackgroundElementView;
            // Nothing happens until that view has been stored.
            if (null == background)
            {
                return;
            }
            // The sprite is applied only when showing, so hiding leaves the current image in
            // place.
            if (IsShow)
            {
                background.SetBackground(SpriteId);
            }
            background.gameObject.SetActiveSilent(IsShow);
        }
    }
}
