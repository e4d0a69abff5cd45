/*
 * Image helpers: one sets a sprite by name through RSpriteLoader, the other gives an image a new
 * blank texture sized to a RectTransform's rect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    public static class ImageHelper
    {
        /// <summary>按图片名设置图片(见RSpriteLoader)</summary>
        public static void SetSprite(this Image image, string spriteName)
        {
            RSpriteLoader.SetSprite(image, spriteName);
        }

        /// <summary>把area区域的屏幕截图(模糊后)设为target的图片, 作弹窗背景; 这里没有渲染, 截图是该区域大小的空白贴图</summary>
        public static void SetBlurScreenShot(Image target, RectTransform area)
        {
            Rect rect = area.rect;
            // The rect size is rounded to whole pixels, so a rect of 300.4 by 199.6 gives a 300 by
            // 200 texture.
            var screenShot = new Texture2D(Mathf.RoundToInt(rect.width), Mathf.RoundToInt(rect.height));
            target.sprite = new Sprite { name = "BlurScreenShot", texture = screenShot, rect = new Rect(0, 0, screenShot.width, screenShot.height) };
        }
    }
}
