/*
 * Fills a left and a right background image from one sprite id, using that id and the enum value
 * after it.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class SceneBackgroundElementView : AutoInjectUI
    {
        [AutoUIInject] public Image BackgroundLeft;
        [AutoUIInject] public Image BackgroundRight;

        public void SetBackground(SpriteId spriteId)
        {
            SpriteId bgLeft = spriteId;
            // E.g. an id worth 40 gives left 40 and right 41; an id failing IsEnumDefined leaves
            // that image's sprite unchanged.
            SpriteId bgRight = spriteId+1;
            
            if (TypeUtils.IsEnumDefined(bgLeft))
            {
                RSpriteLoader.SetSprite(BackgroundLeft, bgLeft);
            }

            if (TypeUtils.IsEnumDefined(bgRight))
            {
                RSpriteLoader.SetSprite(BackgroundRight, bgRight);
            }
        }
    }
}
