/*
 * Plain data for a ball skin: its id, its type code, and its prefab or texture path, all set by
 * the constructor.
 */
using System;
using UnityEngine;

namespace com.bribevex.Context.Game3D.vo
{
    public class BallSkinVO
    {
        /// <summary>
        /// 皮肤ID
        /// </summary>
        public int ID;

        /// <summary>
        /// 类型
        /// </summary>
        public int Type;

        /// <summary>
        /// type=1 资源路径
        /// </summary>
        public string PrefabPath;
        /// <summary>
        /// type=2 图片路径
        /// </summary>
        public string TexturePath;

        /// <summary>
        /// Type codes compared against Type; resetBallSkin loads textures from TexturePath only
        /// when Type equals TYPE_MODEL.
        /// </summary>
        public static int TYPE_DEFAULT = 1;
        public static int TYPE_MODEL = 2;


        public BallSkinVO(int theid, int thetype, string theprefabpath, string thetexturepath)
        {
            this.ID = theid;
            this.Type = thetype;
            this.PrefabPath = theprefabpath;
            this.TexturePath = thetexturepath;

        }


    }
}
