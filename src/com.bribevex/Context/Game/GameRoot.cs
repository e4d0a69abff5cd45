/*
 * Persistent root object that boots the game. Awake sets global frame-rate and sleep settings and
 * starts InitAsync, which runs hot-fix injection, locates the UI canvas, initialises common
 * managers and SDKs, and then constructs GameContext. Unity's per-frame callbacks are relayed to
 * subscribers through its events, and mobile pause and focus callbacks are turned into
 * WhenAppActive and WhenAppInactive through two shared flags.
 */
using System;
using System.Collections;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using IFix;
using UnityEngine;

namespace com.bribevex.Context.Game
{
    public class GameRoot : ContextRoot<GameRoot, GameContext>
    {
        /// <summary>
        /// UpdateEvent and LateUpdateEvent receive Time.deltaTime; FixedUpdateEvent receives
        /// Time.fixedDeltaTime.
        /// </summary>
        public event Action<float> UpdateEvent;
        public event Action<float> FixedUpdateEvent;
        public event Action<float> LateUpdateEvent;
        public event Action DestroyEvent;

        /// <summary>
        /// 从后台到前台时
        /// </summary>
        public event Action WhenAppActive;

        /// <summary>
        /// 从前台到后台
        /// </summary>
        public event Action WhenAppInactive;

        /// <summary>
        /// Together with _isFocus, this forms a small state machine shared by OnApplicationPause
        /// and OnApplicationFocus; OnEnable resets both flags to false.
        /// </summary>
        private bool _isPause;

        //unity的bug。OnApplicationPause触发时会出现只有切换到后台，没有切换回前台的情况，将配合OnApplicationFocus解决这个问题
        private bool _isFocus;
        /// <summary>
        /// Static so the value outlives this instance and stays readable through
        /// IsApplicationQuited during teardown.
        /// </summary>
        private static bool _isApplicationQuited;

        public static bool IsApplicationQuited
        {
            get { return _isApplicationQuited; }
        }

        void Awake()
        {
            // Set before Init so that InitAsync can later assign the context through s_Instance.
            s_Instance = this;
            ContextEntranceUtils.Entrance = Entrance.Game;
            ContextEntranceUtils.EntranceRoot = this;
            DontDestroyOnLoad(gameObject);
            Application.targetFrameRate = 30;
            // Keeps the device screen from dimming or sleeping while the game runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            Init();
        }

        void Update()
        {
            // Subscribers are attached only partway through InitAsync, so early frames stop at
            // this null check.
            if (UpdateEvent == null) return;
            UpdateEvent(Time.deltaTime);
        }

        void FixedUpdate()
        {
            if (FixedUpdateEvent == null) return;
            FixedUpdateEvent(Time.fixedDeltaTime);
        }

        void LateUpdate()
        {
            if (LateUpdateEvent == null) return;
            LateUpdateEvent(Time.deltaTime);
        }

        protected override void OnDestroy()
        {
            if (DestroyEvent != null)
            {
                DestroyEvent();
            }

            // Forces a full collection after the destroy subscribers have run.
            System.GC.Collect();
        }

        private void OnEnable()
        {
            _isPause = false;
            _isFocus = false;
        }

        private void OnApplicationPause()
        {
            // On non-mobile platforms the whole pause and focus state machine is skipped.
            if (!Application.isMobilePlatform)
                return;
            LogManager.Log("OnApplicationPause isPause " + _isPause + " isFocus " + _isFocus);
            // Trace from both flags false: the first pause call fires WhenAppActive and sets
            // _isPause; a focus call then sets _isFocus; the next focus call, with both flags set,
            // fires WhenAppInactive and clears both. A second pause call while _isPause is already
            // set only sets _isFocus.
            if (!_isPause)
            {
                if (WhenAppActive != null)
                {
                    WhenAppActive();
                }
            }
            else
            {
                _isFocus = true;
            }

            _isPause = true;
        }

        private void OnApplicationFocus()
        {
            if (!Application.isMobilePlatform)
                return;
            LogManager.Log("OnApplicationPause isPause " + _isPause + " isFocus " + _isFocus);
            // Both flags set means a pause was followed by a focus call, so the inactive event
            // fires and the cycle restarts from false.
            if (_isFocus && _isPause)
            {
                if (WhenAppInactive != null)
                {
                    WhenAppInactive();
                }

                _isPause = false;
                _isFocus = false;
            }

            // Checked after the reset above, so it sets _isFocus only when the pair was not just
            // cleared.
            if (_isPause)
            {
                _isFocus = true;
            }

            // These two calls run on every mobile focus callback, whichever branch was taken
            // above.
            IOSNotificationManager.ResetNotification();

            Singleton<AntiAddictionManager>.Instance.Init();
        }

        private void OnClickEscape()
        {
            LogManager.LogWarning("OnClickEscape");
            // Reached from the escape signal wired in InitAsync; it quits through the platform
            // device.
            UnitySingletonPersistent<PlatformDevice>.Instance.QuitApp();
        }

        void OnApplicationQuit()
        {
            // The static flag makes the message log once, even if quit is reported more than once.
            if (!_isApplicationQuited)
            {
                LogManager.LogInfo("OnApplicationQuit!");
            }

            _isApplicationQuited = true;
        }

        private void Init()
        {
            // The coroutine runs on the ContextEntranceUtils host rather than on this component.
            ContextEntranceUtils.StaticStartCoroutine(InitAsync());
        }

        private IEnumerator InitAsync()
        {
            //IFix
            Singleton<InjectFix>.Instance.Inject();
            // If no UIRoot-tagged object is found, start-up stops here and GameContext is never
            // created.
            Singleton<UIModel>.Instance.UICanvasGo = GameObject.FindWithTag(Tag.UIRoot.ToString());
            if (null == Singleton<UIModel>.Instance.UICanvasGo)
            {
                LogManager.LogError("无法找到UICanvasGo");
                yield break;
            }

            LogManager.Instance.StartWatch();
            //初始标准随机数
            {
                DateTime now = DateTime.Now;
                now = now.ToUniversalTime();
                // In the default unchecked context the cast keeps only the low 32 bits of the UTC
                // time's binary form, so the seed differs from one start to the next.
                UnityEngine.Random.InitState((int) now.ToBinary());
                LogManager.Instance.PrintWatch("GameRoot:Init");
            }

            //执行资源下载协程
            yield return Singleton<CommonManager>.Instance.InitAsync();
            LogManager.Instance.PrintWatch("CommonManager.Instance.Init");
            // Each yield return null moves the remaining start-up steps to a later frame.
            yield return null;

            // The SDK is initialised before its Tick and FixedTick are attached to the frame
            // events below, and CommonManager has finished InitAsync before its Tick is attached.
            UnitySDKManager.Instance.Init();
            //挂载Update
            UpdateEvent += Singleton<CommonManager>.Instance.Tick;
            UpdateEvent += UnitySDKManager.Instance.Tick;
            FixedUpdateEvent += UnitySDKManager.Instance.FixedTick;
            UnitySingletonPersistent<InputDevice>.Instance.OnEscapeSignal.AddListener(OnClickEscape);
            yield return null;

            GameObjectHelper.TouchComponent<ClientDebug>(gameObject);
            // Created last, after every manager above is ready.
            s_Instance.Context = new GameContext(this);
            yield return null;
        }
    }
}
