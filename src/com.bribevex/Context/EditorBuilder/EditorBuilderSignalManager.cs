/*
 * Defines the signal that starts the EditorBuilder context and a singleton that groups its command
 * and view signal managers. Each instance creates one of each, and neither nested manager class
 * declares any members.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;

namespace com.bribevex.Context.EditorBuilder
{
    /// <summary>
    /// 启动本context的信号
    /// </summary>
    public class EditorBuilderStartSignal : strange.extensions.signal.impl.Signal {}

    public class EditorBuilderSignalManager : Singleton<EditorBuilderSignalManager>
    {

        /// <summary>
        /// 命令的信号管理器
        /// </summary>
        public CommandManager CommandSignalManager = new CommandManager();

        /// <summary>
        /// UI、世界对象等等视图的信号管理器
        /// </summary>
        public ViewManager ViewSignalManager = new ViewManager();

  
        public class CommandManager
        {

        }

        public class ViewManager
        {

        }
    }
}
