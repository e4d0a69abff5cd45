/*
 * Handles GameStartSignal. Its coroutine binds shared managers across contexts, starts the UI
 * context and six feature contexts, initialises and loads every model singleton, and hooks model
 * ticks and broadcast start/stop into GameRoot's events. It then runs login preparation: logs are
 * uploaded if enabled, channel data is awaited, the sound setting is applied, and login either
 * starts straight away or waits for the red-packet manager first.
 */
using System;
using System.Collections;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Player;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.RedPacket;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    public class GameStartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject ContextView { get; set; }

        public override void Execute()
        {
            // Execute returns at once; the work continues on the coroutine host over later frames.
            ContextEntranceUtils.StaticStartCoroutine(InitContextAsync());
        }

        private IEnumerator InitContextAsync()
        {
            yield return null;
            // Cross-context bindings let the child contexts started below inject these same
            // CommonManager and UnitySDKManager instances.
            InjectionBinder.Bind<CommonManager>().ToValue(Singleton<CommonManager>.Instance).ToSingleton()
                .CrossContext();
            InjectionBinder.Bind<UnitySDKManager>().ToValue(UnitySDKManager.Instance).ToSingleton().CrossContext();

            // 启动context
            ContextUtils.StartContext<UIRoot>();
            // The UI context starts first with no parent; each following root is parented under
            // the game context view and given its model singleton.
            ContextUtils.StartContext<GuangBoRoot>(ContextView.transform, Singleton<GuangBoModel>.Instance);
            ContextUtils.StartContext<BallRoot>(ContextView.transform, Singleton<BallModel>.Instance);
            ContextUtils.StartContext<ActivityRoot>(ContextView.transform, Singleton<ActivityModel>.Instance);
            ContextUtils.StartContext<LoginRoot>(ContextView.transform, Singleton<LoginModel>.Instance);
            ContextUtils.StartContext<PlayerRoot>(ContextView.transform, Singleton<PlayerModel>.Instance);
            ContextUtils.StartContext<SceneRoot>(ContextView.transform, Singleton<SceneModel>.Instance);
            yield return null;

            // 初始化&读取model数据 
            foreach (var model in ContextUtils.AllModelSingletons)
            {
                // The try sits inside the loop, so a model that throws is logged and the remaining
                // models still initialise. For each model, Init always runs before OnLoadData.
                try
                {
                    model.Init();
                    model.OnLoadData();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            // Ticks are attached only after every model has been initialised and loaded.
            ContextRoot<GameRoot, GameContext>.Instance.UpdateEvent += Singleton<UIModel>.Instance.Tick;
            ContextRoot<GameRoot, GameContext>.Instance.UpdateEvent += ContextUtils.TickModel;

            // Broadcast playback stops on WhenAppInactive and resumes on WhenAppActive, following
            // GameRoot's pause and focus tracking.
            ContextRoot<GameRoot, GameContext>.Instance.WhenAppInactive += Singleton<GuangBoModel>.Instance.StopGuangBo;
            ContextRoot<GameRoot, GameContext>.Instance.WhenAppActive += Singleton<GuangBoModel>.Instance.PlayGuangBo;

            // Login preparation runs inside this coroutine, so it starts only after every step
            // above.
            yield return InitLoginAsync();
        }


        private IEnumerator InitLoginAsync()
        {
            LogManager.Log("InitLoginAsync");

            // 在进入游戏前先上传
            if (ManagerMediator.GameRecord.System.IsUploadLogFiles)
            {
                // Records the InitAfterHotUpdate_1 data point before the upload starts.
                LogManager.LogDataInfo(LogManager.DaDianDefine.InitAfterHotUpdate_1);
                Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
            }

            LogManager.Log("InitLoginAsync::UploadLogFiles end");


            //先调用绑定接口，在注册及登录之时
            yield return ChannelSDKInterfaceGlobal.EvmeRioGetData();
            //调用完成回掉
            LogManager.Log("getdata success");

            // Applied after channel data returns; when sound effects are off, only the Short audio
            // set is stopped.
            if (ManagerMediator.GameRecord.System.IsSoundEffectOn == false)
            {
                ManagerMediator.AudioManager.StopAudio(AudioManager.AudioSetType.Short);
            }

            yield return null;

            //先做红包初始化，登录后要拉取玩家信息中的活动信息
            if (Singleton<BallModel>.Instance.IsNotShowRed())
            {
                // When red packets are not shown, login starts here; the other branch does not
                // call GotoLogin in this method.
                Singleton<LoginModel>.Instance.GotoLogin();
            }
            else
            {
                // WaitUntil checks once per frame with no timeout, so the coroutine stays
                // suspended until RedPacketManager reports success.
                yield return new WaitUntil(() => RedPacketManager.IsInitSuccess);
                Singleton<ActivityModel>.Instance.InitMessage();
            }
        }
    }
}
