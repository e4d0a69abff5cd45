/*
 * Holds the UI layer's signals as readonly fields on one singleton, next to the parameterless
 * UIStartSignal type. Each field is created once, so the command bindings UIContext makes on these
 * objects stay in place for the singleton's life. Each signal's payload types set what a
 * dispatcher must pass, such as a UI name, a bool flag or a command's CommandParam.
 */
using com.bribevex.Context.Game.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Carries no payload; UIContext uses it as the type argument of its SignalMVCSContext base.
    /// </summary>
    public class UIStartSignal : Signal
    {
    }

    /// <summary>
    /// QiPaoSignal pairs a text with a Transform, and ShowOrHideSceneBackgroundSignal pairs a show
    /// flag with a SpriteId; a dispatch must pass both values in that order.
    /// </summary>
    public class UISignalManager : Singleton<UISignalManager>
    {
        /// <summary>
        /// 打开界面
        /// </summary>
        public readonly Signal<OpenUICommand.CommandParam> OpenUISignal = new Signal<OpenUICommand.CommandParam>();

        /// <summary>
        /// 返回之前界面
        /// </summary>
        public readonly Signal<UIDefine.Name> BackOpenFormerUIsSignal = new Signal<UIDefine.Name>();

        /// <summary>
        /// 关闭界面
        /// </summary>
        public readonly Signal<UIDefine.Name> CloseUISignal = new Signal<UIDefine.Name>();

        /// <summary>
        /// 关闭界面带界面提示特效
        /// </summary>
        public readonly Signal<UIDefine.Name> CloseUIAndPromptSignal = new Signal<UIDefine.Name>();

        /// <summary>
        /// 切换场景之前，关闭所有UI
        /// </summary>
        public readonly Signal CloseAllUIBeforeChangeSceneSignal = new Signal();

        /// <summary>
        /// 显示或隐藏所有的界面
        /// </summary>
        public readonly Signal<bool> ShowHideAllUISignal = new Signal<bool>();

        /// <summary>
        /// 提示特效弹窗提示
        /// </summary>
        public readonly Signal<string> ShowPromptSignal = new Signal<string>();

        /// <summary>
        /// 弹出气泡
        /// </summary>
        public readonly Signal<string, Transform> QiPaoSignal = new Signal<string, Transform>();

        /// <summary>
        /// 弹出窗口
        /// </summary>
        public readonly Signal<OpenMessageBoxCommand.CommandParam> OpenMessageBoxSignal = new Signal<OpenMessageBoxCommand.CommandParam>();

        /// <summary>
        /// 回到主页的计时器
        /// </summary>
        public readonly Signal ReturnToMainUISignal = new Signal();

        /// <summary>
        /// 显示UI3DActor的zhu主界面信号
        /// </summary>
        public readonly Signal<IUI3DActorController> ShowUI3DActorSignal = new Signal<IUI3DActorController>();
        /// <summary>
        /// Hide counterpart of ShowUI3DActorSignal; it takes the same IUI3DActorController payload
        /// and is bound to HideUI3DActorCommand.
        /// </summary>
        public readonly Signal<IUI3DActorController> HideUI3DActorSignal = new Signal<IUI3DActorController>();
        
        /// <summary>
        /// 显示或隐藏场景背景
        /// </summary>
        public readonly Signal<bool, SpriteId> ShowOrHideSceneBackgroundSignal = new Signal<bool, SpriteId>();

        /// <summary>
        /// 增加获得经验顶部提示的信号
        /// </summary>
        public readonly Signal<AddExpPromptCommand.CommandParam> AddExpPromptSignal =
            new Signal<AddExpPromptCommand.CommandParam>();
        
        /// <summary>
        /// 战力变化的顶部提示信号
        /// </summary>
        public readonly Signal<ZhanLiChangePromptCommand.CommandParam> ZhanLiChangePromptSignal =
            new Signal<ZhanLiChangePromptCommand.CommandParam>();
    }
}
