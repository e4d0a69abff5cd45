using System;
using UnityEngine;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 一个打开的UI动效
    /// </summary>
    public interface IUIDynamicEffectController
    {
        /// <summary>动效还在显示</summary>
        bool Active { get; }

        /// <summary>生成并显示动效, onPlay拿到动效节点(加载失败为null)用来填内容</summary>
        void Play(Action<GameObject> onPlay);
    }
}
