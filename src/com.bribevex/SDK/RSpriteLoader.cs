/*
 * Turns a sprite name into a Resources path and assigns the loaded sprite to an Image. Names
 * listed in the sprite table load from that row's atlas folder, and other names load from the UI
 * sprites folder. ReleaseAllSprites clears the sprite of every Image under a node.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 图片加载器: 图片表(TableTemplateSprite)里有的从它的图集目录加载, 其余从UI图集目录按名字加载
    /// </summary>
    public class RSpriteLoader : RSimpleResourceLoader<RSpriteLoader, Sprite>
    {
        public static void SetSprite(Image image, SpriteId spriteId, bool isSync = true, Action<bool> onLoaded = null)
        {
            SetSprite(image, spriteId.ToString(), isSync, onLoaded);
        }

        public static void SetSprite(Image image, string spriteName, bool isSync = true, Action<bool> onLoaded = null)
        {
            // The extension is removed from the atlas path so it can serve as a Resources folder:
            // "Atlas/Main.png" becomes "Atlas/Main", which is then combined with the sprite name.
            string atlasPath = TableTemplateSprite.SpriteIndex.TryGetValue(spriteName, out TableTemplateSprite row)
                ? System.IO.Path.ChangeExtension(row.AtlasResourcePath, null)
                : PathUtils.UISpritesResourcePath;
            Load(PathUtils.CombinePath(atlasPath, spriteName), (isOk, sprite) =>
            {
                // On failure the image keeps its previous sprite, and the callback still receives
                // false.
                if (isOk)
                {
                    image.sprite = sprite;
                }
                onLoaded?.Invoke(isOk);
            }, isSync);
        }

        /// <summary>去掉节点下所有Image对图片的引用</summary>
        public static void ReleaseAllSprites(Transform transform)
        {
            // Passing true includes inactive children.
            foreach (Image image in transform.GetComponentsInChildren<Image>(true))
            {
                image.sprite = null;
            }
        }
    }
}
