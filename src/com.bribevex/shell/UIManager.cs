/*
 * ShellMessageBox opens the game's Reconnect message box by dispatching through UISignalManager,
 * and remembers the box's UI name so that Hide can close it.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.shell
{
    // 壳层界面: 网络重连提示框 (RedPacketManager 初始化连续失败时), 用游戏的提示框 Reconnect 显示
    public class UIManager
    {
        public readonly ShellMessageBox ShellMessageBoxUiView = new ShellMessageBox();

        public class ShellMessageBox
        {
            private UIDefine.Name _uiName;

            // 确定: onResult(true); 取消: 关闭并 onResult(false)
            public void Show(string content, Action<bool> onResult)
            {
                // The confirm callback never calls Hide, so after confirming, closing the box is
                // up to the caller.
                var param = new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.Reconnect,
                    () => onResult(true), () => { Hide(); onResult(false); }, content: content, isClose: false);
                // Only the name from the latest Show is kept. Hide called before any Show sends
                // the enum's default value.
                _uiName = param.MessageBoxUIName;
                Singleton<UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(param);
            }

            public void Hide()
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(_uiName);
            }
        }
    }
}
