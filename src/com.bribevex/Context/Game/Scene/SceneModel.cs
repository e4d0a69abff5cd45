/*
 * Holds the current scene id and type. Both start at Login and are rewritten by
 * ChangeSceneCommand, and every lifecycle hook is empty.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Scene
{
    // 当前场景; 游戏从登录场景开始, 登录后进入大厅 (ChangeSceneCommand)
    public class SceneModel : Singleton<SceneModel>, IModelSingleton
    {
        /// <summary>
        /// Code that reads these before the first scene change sees the login scene.
        /// </summary>
        public SceneId CurrentSceneId { get; set; } = SceneId.Login;
        public SceneType CurrentSceneType { get; set; } = SceneType.Login;

        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
