/*
 * Runs in two stages. Execute works synchronously up to opening the loading view. The rest runs in
 * a coroutine started from that view's open callback. So SceneModel already holds the new scene
 * before the loading view shows, and the target view opens only after the loading view has closed.
 */
using System;
using System.Collections;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Scene
{
    // 切换场景: 关闭所有界面, 显示加载界面, 记下新场景, 一帧后关闭加载界面, 进入大厅时通知各模块, 打开目标界面
    public class ChangeSceneCommand : SceneBaseCommand
    {
        public class CommandParam
        {
            public SceneId SceneId;
            public bool IsReturnToOldScene;
            public UIDefine.Name UIName;
        }

        [Inject] public CommandParam Param { get; set; }

        public override void Execute()
        {
            UISignalManager.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            Model.CurrentSceneId = Param.SceneId;
            // The scene id's enum name is converted to a SceneType, with Game passed as the
            // default.
            Model.CurrentSceneType = Param.SceneId.ToString().ToEnum(SceneType.Game);
            UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.SceneLoading,
                FinishCallback = loadState => ContextEntranceUtils.StaticStartCoroutine(EnterSceneAsync())
            });
        }

        private IEnumerator EnterSceneAsync()
        {
            // Waits one frame, so the loading view stays up for at least that frame before it
            // closes.
            yield return null;
            UISignalManager.CloseUISignal.Dispatch(UIDefine.Name.SceneLoading);
            if (Param.SceneId == SceneId.Hall)
            {
                // Each model's hall hook runs in its own try block, and a thrown exception is
                // logged while the remaining models still run.
                foreach (var model in ContextUtils.AllModelSingletons)
                {
                    try
                    {
                        model.AfterEnterHallScene();
                    }
                    catch (Exception e)
                    {
                        LogManager.LogException(e);
                    }
                }
            }
            UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = Param.UIName });
        }
    }
}
