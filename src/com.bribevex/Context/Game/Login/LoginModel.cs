/*
 * GotoLogin opens the login view unless the player is already logged in. Login runs only once: it
 * sets the flag, runs three login hooks in order across every registered model, and then requests
 * a scene change to the hall that opens the main ball view. This model's own login hook turns
 * broadcasts on.
 */
using System;
using com.bribevex.Common;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Login
{
    // 本地登录 (没有账号服务器): 打开登录界面, 点开始后各模块登录, 进入大厅并打开游戏主界面
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        // 登录后才播放可控的客户端广播 (GuangBoModel)
        public bool IsGuangBoShow { get; private set; }

        /// <summary>
        /// Set only by Login and never cleared, so after the first login both entry points do
        /// nothing.
        /// </summary>
        private bool _isLogin;

        public void GotoLogin()
        {
            if (_isLogin)
            {
                LogManager.LogError("已经登录过");
                return;
            }
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.Login });
        }

        public void Login()
        {
            if (_isLogin)
            {
                return;
            }
            // Set before the hooks run, so a hook that calls Login again returns at once.
            _isLogin = true;
            // Each phase finishes for all models before the next phase begins.
            ForEachModel(model => model.OnHumanLoginBefore());
            ForEachModel(model => model.OnHumanLogin());
            ForEachModel(model => model.OnHumanLoginAfter());
            Singleton<SceneSignalManager>.Instance.CommandSignalManager.ChangeSceneSignal.Dispatch(
                new ChangeSceneCommand.CommandParam { SceneId = SceneId.Hall, UIName = UIDefine.Name.BallMain });
        }

        /// <summary>
        /// Catches and logs each model's exception, so one failing model does not stop the rest.
        /// </summary>
        private static void ForEachModel(Action<IModelSingleton> action)
        {
            foreach (var model in ContextUtils.AllModelSingletons)
            {
                try
                {
                    action(model);
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }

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
            IsGuangBoShow = true;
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
