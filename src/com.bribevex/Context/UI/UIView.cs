/*
 * Base for Unity UI screens that run through a fixed lifecycle. StartView registers the
 * TweenGroups and runs the InitAfterShow and AfterInitAfterShow hooks once. Show does several
 * things in order: it can move a pop-up onto a higher canvas layer, activates the canvas and the
 * view, stores the open parameters and reruns the hooks. It then plays the show tweens, schedules
 * the auto-close and attaches any 3D actor render texture. Hide stops ticks and tears down the
 * actor. It then defers the hide tweens and the canvas deactivation, and puts the view into
 * UIModel's cache with an expiry time. Show, Hide and the auto-close all use one task group built
 * from UIName and "DelayClose", so each new call cancels any close step still pending.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.bribevex.Context.Game.GuangBo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.bribevex.Context.Game;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using Wintellect.PowerCollections;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Subclasses override the hooks and the GetActorShow and IsShowCurrencyItems members, while
    /// Show, Hide and DestroyUI stay fixed.
    /// </summary>
    public class UIView : UIViewBase, IAutoInjectUI
    {

        #region ---系统功能

        /// <summary>点击信号</summary>
        public readonly ClickSignal OnClickSignal = new ClickSignal();

        /// <summary>Tick信号</summary>
        public readonly TickSignal OnTickSignal = new TickSignal();
        #endregion

        #region ---私有属性

        /// <summary>画布</summary>
        private Canvas _canvas;

        /// <summary>货币条预加载器</summary>
        private RInstancePrefabLoader _currencyTiaoLoader = null;

        /// <summary>RectTransform</summary>
        private RectTransform _rectTransform;

        /// <summary>对UIView进行显示隐藏动效</summary>
        [NonSerialized] private UIShowTween[] _uiShowTweens = null;
        /// <summary>
        /// Both tween arrays are filled on first use from all children, including inactive ones,
        /// and then reused, so tweens added to the hierarchy later are not picked up.
        /// </summary>
        [NonSerialized] private UIHideTween[] _uiHideTweens = null;
        #endregion

        #region ---公共方法
        /// <summary>UI界面动效播放组类型和数量</summary>
        [NonSerialized] public List<UIActorGroupList> UIActorGroups = null;
        /// <summary>
        /// UIActorGroups holds one slot per UIActorGroupType value below Max, indexed by the enum
        /// cast to int. A slot stays null until a TweenGroup of that type is registered.
        /// </summary>
        [Serializable]
        public class UIActorGroupList
        {
            public List<TweenGroup> UIActorGroups = new List<TweenGroup>();
            public void Clear()
            {
                UIActorGroups.Clear();
            }
        }

        /// <summary>UI信息,请勿直接设定，除非你明确知道你在做什么(OpenUI以这个为依据)</summary>
        public UILoadState UILoadState { get; set; }

        /// <summary>UI数据</summary>
        public UIConfig.UIData UIData { get; set; }

        /// <summary>界面Name</summary>
        public UIDefine.Name UIName { get; set; }

        /// <summary>界面是否打开，有动效时false为开启动效，true为结束动效</summary>
        public bool IsActive { get; set; }

        public SortingLayerType SortingLayerType { get; set; }

        /// <summary>是否被启动过</summary>
        private bool _isViewStartedEver = false;

        /// <summary>Transform</summary>
        public Transform Transform
        {
            get { return transform; }
        }

        /// <summary>设置Canvas</summary>
        public Canvas Canvas
        {
            get { return _canvas; }
            set
            {
                // The value must not be null, because the next line reads its transform.
                _canvas = value;
                // Setting the canvas also moves this view under it, so the view is always a child
                // of its current canvas.
                transform.SetParentSilent(_canvas.transform);
            }
        }

        /// <summary>是否阻挡鼠标射线</summary>
        public bool IsBlocksRaycasts
        {
            // Both accessors work on the CanvasGroup that TouchComponent returns for this
            // GameObject. Show sets this to true and Hide sets it to false.
            get { return gameObject.TouchComponent<CanvasGroup>().blocksRaycasts; }
            set { gameObject.TouchComponent<CanvasGroup>().blocksRaycasts = value; }
        }

        /// <summary>将UI视为显示/不显示</summary>
        public bool IsVisible
        {
            // Write-only, and it changes alpha alone: raycast blocking and active state are left
            // as they are.
            set
            {
                CanvasGroup group = gameObject.TouchComponent<CanvasGroup>();
                group.alpha = value ? 1f : 0f;
            }
        }

        /// <summary>UI的RectTransform</summary>
        public RectTransform RectTransform
        {
            // The component lookup runs once and the result is kept in _rectTransform.
            get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); }
        }

        /// <summary>
        /// 打开界面时的入参
        /// </summary>
        public ShowParam ShowParams { get; private set; }

        /// <summary>
        /// 是否为从上层UI退回到这层UI展示的
        /// </summary>
        public bool IsBackOpen { get; private set; }

        /// <summary>
        /// Returns true for every name, and the argument is not read.
        /// </summary>
        public static bool CanBackOpenTo(UIDefine.Name uiName)
        {
            return true;
        }

        /// <summary>界面状态保持参数</summary>
        public ShowParam StateKeepParam
        {
            // Looked up in UIModel by UIName on each access, so it reflects whatever UIModel
            // currently stores for this screen.
            get { return Singleton<UIModel>.Instance.GetStateKeepParam(UIName); }
        }
        
        /// <summary>新手引导界面</summary>
        public IUIDynamicEffectController BeginnerGuideView { get; set; } = null;
        #endregion

        #region ---3D UI
        /// <summary>UI展示的机体（3D界面演员）</summary>
        protected IActorController ActorController;

        /// <summary>获取演员的UI展示，为Null代表没有UI3D</summary>
        protected virtual RawImage GetActorShow()
        {
            // Logs when a non-scene-tank actor exists but no subclass supplies the RawImage. The
            // base version returns null, so InitUIActor and HideActor skip the texture steps, and
            // ShowUI3DActorAsync logs and stops.
            if(ActorController != null && !(ActorController is SceneTankActorController)){
                LogManager.LogError("需要重写RawImage GetActorShow()");
            }
            return null;
        }
        /// <summary>获取演员的光源预设路径</summary>
        public virtual string GetLightPath()
        {
            // Default light prefab path, which subclasses can override per screen.
            return PathUtils.UI3DLightResourcePath;
        }

        /// <summary>获取3dUI机体渲染源数据</summary>
        public RenderTexture UI3DRenderTexture
        {
            get
            {
                // If no camera is registered for this UIName, the result is null, and InitUIActor
                // then assigns a null texture.
                Camera actorCamera = Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName);
                return null != actorCamera ? actorCamera.targetTexture : null;
            }
        }
        #endregion

        /// <summary>是否显示货币图标</summary>
        protected virtual bool IsShowCurrencyItems
        {
            // In this class it only decides whether Show prints an extra timing entry.
            get { return true; }
        }

        /// <summary>仅在View第一次启动时调用，请不要override这个方法，不得放入任何耗时耗性能操作，OnStart()在UI打开之前被调用</summary>
        [PostConstruct]
        public virtual void StartView()
        {
            // Collects every TweenGroup first, so the hooks below already find UIActorGroups
            // filled.
            RefreshUIActorGroup();
            // Set before the hooks run. Even if InitAfterShow throws, every later Show reruns the
            // hooks, and that includes the first Show after this call.
            _isViewStartedEver = true;
            // Hook exceptions are logged and not rethrown, so construction carries on even when a
            // subclass's setup fails.
            try
            {
                Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
                InitAfterShow();
                AfterInitAfterShow();
                Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "InitAfterShow:" + UIName);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>在销毁UIView时将被调用</summary>
        public void DestroyUI()
        {
            // 重置额外时间
            UIData.ExtraCacheTime = 0;
            // 释放货币条资源
            AbstractResourceLoader.Release(ref _currencyTiaoLoader);
            // 释放UI资源
            AbstractResourceLoader.Release(ref UILoadState.UIResourceLoader);
            // 销毁结点
            if (null != _canvas)
            {
                // The view is a child of this canvas, so destroying the canvas immediately
                // destroys the view with it.
                GameObjectHelper.DestroyImmediate(_canvas.gameObject);
                // Cleared so that a second DestroyUI call skips the destroy step.
                _canvas = null;
            }
        }

        /// <summary>UI回收到缓存字典中</summary>
        public void RecycleUIView()
        {
            // loading页面特殊处理
            if (UIDefine.Name.SceneLoading == UIName)
            {
                // The loading screen never enters the cache.
                return;
            }
            // 检查是否已经缓存过了
            if (Singleton<UIModel>.Instance.CachedUIViewDict.ContainsKey(UIName))
            {
                // A name that is already cached keeps its existing entry, and this view is not
                // added again.
                LogManager.LogError("不能回收已经缓存的UI", UIName);
                return;
            }
            // 缓存
            UIModel.CachedUIView cachedUIView = new UIModel.CachedUIView()
            {
                UILoadState = UILoadState,
                DestroyTimeInSeconds = ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds() + (long)UIData.CacheType + UIData.ExtraCacheTime
            };
            // The expiry time is the current run time in seconds, plus CacheType cast to long,
            // plus ExtraCacheTime. For example, at 1000 s with a CacheType value of 60 and an
            // ExtraCacheTime of 10, the view expires at 1070.
            Singleton<UIModel>.Instance.CachedUIViewDict.Add(UIName, cachedUIView);
            // 手动缓存队列
            if (UIData.CacheType == UIConfig.CacheType.Manual &&
                !Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Contains(UIName))
            {
                // Manual-cache names are added to the recheck list at most once.
                Singleton<UIModel>.Instance.NextCheckDestroyedCachedUIViews.Add(UIName);
            }
        }

        /// <summary>刷新UI的层级</summary>
        private void RefreshSortingLayerType()
        {
            // 指向正确的层级
            SortingLayerType sortingLayer = Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());
            // The target starts as the current layer and changes only if a lower active view
            // offers a valid next layer.
            SortingLayerType sortingLayer_next = sortingLayer;
            // 只有POPUP才检查
            if (UIDefine.OpenType.PopUp != UIData.Type || sortingLayer_next < 0 || sortingLayer_next >= SortingLayerType.Max ||
                Singleton<UIModel>.Instance.ActiveUIViews.Count <= 1)
            {
                // Only pop-ups on a valid layer with at least one other active view go on. Every
                // other case returns here, without calling AutoReset.
                return;
            }
            // 检查层级
            for (int index = Singleton<UIModel>.Instance.ActiveUIViews.Count - 2; index >= 0; index--)
            {
                // Skips the last active entry and walks backward to find the nearest entry with a
                // canvas on a defined layer.
                UILoadState view = Singleton<UIModel>.Instance.ActiveUIViews[index];
                if (null == view || null == view.UIView || null == view.UIView.Canvas)
                {
                    continue;
                }
                SortingLayerType lastSortingLayer = view.UIView.Canvas.sortingLayerName.ToEnum(TypeUtils.GetEnumInvalid<SortingLayerType>());
                if (!TypeUtils.IsEnumDefined(lastSortingLayer))
                {
                    continue;
                }
                // The target is one layer above that view. For example, a view on layer value 2
                // gives 3, which is used only if 3 is defined and below Max.
                SortingLayerType nextSortingLayer = lastSortingLayer + 1;
                if (!TypeUtils.IsEnumDefined(nextSortingLayer) || lastSortingLayer < 0 || nextSortingLayer >= SortingLayerType.Max)
                {
                    continue;
                }
                sortingLayer_next = nextSortingLayer;
                // Only the nearest qualifying view decides; entries further down are not examined.
                break;
            }
            // 检查设置Canvas的身份
            if (sortingLayer_next == sortingLayer)
            {
                // When the layer is unchanged, the current canvas is kept and only the sorting
                // component is reset.
                gameObject.TouchComponent<AutoSetSortingLayerComponent>().AutoReset();
                return;
            }
            // 获取预制体
            Canvas canvasbase = Singleton<UIModel>.Instance.GetCanvas(sortingLayer_next);
            // UIModel supplies the template canvas for the target layer, and a copy of it is
            // placed next to the current canvas.
            if (null == canvasbase)
            {
                LogManager.LogError("找不到UI对应的Canvas");
                return;
            }
            // 复制一份Canvas
            GameObject newInstance = GameObjectHelper.Instantiate(canvasbase.gameObject, Canvas.transform.parent);
            if (null == newInstance)
            {
                LogManager.LogError(UIName, "无法得到Canvas:", sortingLayer_next);
                return;
            }
            // 替换父节点
            transform.SetParentSilent(newInstance.transform);
            // 销毁自己的Caves
            GameObjectHelper.Destroy(Canvas.gameObject);
            // 注册
            Canvas = newInstance.GetComponent<Canvas>();
            // The view was moved under the copy before the old canvas was destroyed, which would
            // otherwise take the view with it. The Canvas setter then reparents to the same copy,
            // and the sorting component is reset for the new canvas.
            gameObject.TouchComponent<AutoSetSortingLayerComponent>().AutoReset();
        }

        /// <summary>显示UI界面</summary>
        public void Show(bool isPlayTween = true, object[] showParams = null, bool isBackOpen = false)
        {
            // The stopwatch started here is printed at several stages below, each print labelled
            // with UIName.
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
            // 确定Canvas层级
            RefreshSortingLayerType();
            // 显示
            Canvas.gameObject.SetActiveSilent(true);
            // Both the canvas and the view are activated, because Hide's completion step
            // deactivates only the canvas.
            gameObject.SetActiveSilent(true);
            IsBlocksRaycasts = true;
            IsActive = true;
            // 记录显示参数
            ShowParams = new ShowParam(showParams);
            // Subclass hooks can read ShowParams and IsBackOpen, because both are set before the
            // hooks run.
            IsBackOpen = isBackOpen;
            // Before StartView has run, the hooks are left to StartView; after that, every Show
            // reruns them.
            if (_isViewStartedEver)
            {
                try
                {
                    InitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView InitAfterShow " + UIName);
                    AfterInitAfterShow();
                    Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView AfterInitAfterShow:" + UIName);
                    // 初始化货币条
                    if (IsShowCurrencyItems)
                    {
                        // Only a timing print depends on IsShowCurrencyItems here.
                        Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "UIView ShowCurrencyItems " + UIName);
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
            // 播放动效
            if (isPlayTween)
            {
                // The lookup runs on the first Show that plays tweens; later calls reuse the
                // cached array.
                _uiShowTweens = _uiShowTweens ?? transform.GetComponentsInChildren<UIShowTween>(true);
                if (null != _uiShowTweens)
                {
                    foreach (UIShowTween tween in _uiShowTweens)
                    {
                        // OnStop is cleared before each play, so a callback left from an earlier
                        // play is dropped.
                        tween.OnStop = null;
                        tween.PerformActing();
                    }
                }
            }
            // UI界面关闭时根据配置自动隐藏
            ManagerMediator.TaskQueueManager.StopGroup(new[] { UIName.ToString(), "DelayClose" }.LinkText());
            // A positive AutoHideTime dispatches CloseUISignal for this UIName after that delay;
            // zero or a negative value turns the auto-close off.
            if (UIData.AutoHideTime > 0.0f)
            {
                ManagerMediator.TaskQueueManager.DelayAction(
                    () =>
                    {
                        Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
                    },
                    UIData.AutoHideTime, new[] { UIName.ToString(), "DelayClose" }.LinkText());
            }
            // 初始化Actor
            InitUIActor();
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "show" + UIName);
            Singleton<GuangBoModel>.Instance.PlayGuangBo();
            // 检查"非玩家操作关闭UI"的检查范围是否合理
            UIData.ExtraCacheTime = UIData.ExtraCacheTime + UIConfig.UIData.ExtraCacheTimePerOpen;
            // Resets UIModel's open-timing and wait-for-server flags once the view is shown.
            Singleton<UIModel>.Instance.OpenUIStartTime = -1;
            Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
        }

        /// <summary>OnShow()是在Show()最后被执行的，请不要override，你需要的是OnStart()</summary>
        protected virtual void InitAfterShow()
        {
            // Clearing first keeps repeated opens from stacking UpdateView listeners. Overrides
            // must call the base version to keep receiving ticks.
            OnTickSignal.RemoveAllListeners();
            OnTickSignal.AddListener(UpdateView);
        }

        /// <summary>
        /// Runs right after InitAfterShow, both in StartView and in Show.
        /// </summary>
        protected virtual void AfterInitAfterShow()
        {

        }

        /// <summary>在Update()中被调用</summary>
        protected virtual void UpdateView(float deltaTimeInSecond)
        {
        }

        /// <summary>隐藏UI界面</summary>
        public void Hide(bool isPlayTween = true, UnityAction completeAction = null)
        {
            // Ticks stop before any teardown, so UpdateView does not run against a half-hidden
            // view.
            OnTickSignal.RemoveAllListeners();
            // OnHide destroys the 3D actor, drops the camera record and closes the beginner guide.
            OnHide();
            // Only the Default tween group is stopped here.
            StopPerformUIActorGroup();
            IsBlocksRaycasts = false;
            _uiHideTweens = _uiHideTweens ?? transform.GetComponentsInChildren<UIHideTween>(true);
            // 延迟关闭
            ManagerMediator.TaskQueueManager.StopGroup(new[] { UIName.ToString(), "DelayClose" }.LinkText());
            // The first delegate plays the hide tweens in reverse. The second deactivates the
            // canvas, calls completeAction and clears IsActive. The delay is the first hide
            // tween's TotalTime, clamped to at least 0, when tweens play, and 0 otherwise. For
            // example, a TotalTime of 0.3 deactivates the canvas after 0.3; the other tweens'
            // times are not considered.
            ManagerMediator.TaskQueueManager.DelayAction(
                () =>
                {
                    // Nothing plays when isPlayTween is false or the view has no hide tweens.
                    if (!isPlayTween || null == _uiHideTweens || _uiHideTweens.Length == 0)
                    {
                        return;
                    }
                    for (int i = 0; i < _uiHideTweens.Length; i++)
                    {
                        _uiHideTweens[i].PerformReverseActing();
                    }
                },
                () =>
                {
                    // Only the canvas is deactivated, and Show reactivates both the canvas and the
                    // view.
                    Canvas.gameObject.SetActiveSilent(false);
                    if (null != completeAction)
                    {
                        completeAction();
                    }
                    IsActive = false;
                }, isPlayTween && null != _uiHideTweens && _uiHideTweens.Length > 0 ? Math.Max(0.0f, _uiHideTweens[0].TotalTime) : 0.0f, new[] { UIName.ToString(), "DelayClose" }.LinkText());
            // IsActive turns false at once, before the hide tweens finish, and the completion step
            // sets it false again.
            IsActive = false;
            // The view goes into the cache right away, while its hide tween may still be playing.
            RecycleUIView();
        }
        
        /// <summary>OnHide()请不要override</summary>
        protected virtual void OnHide()
        {
            // HideActor removes the camera record only when a RawImage exists, so the removal
            // below covers the other case.
            HideActor();
            // 清理记录
            Singleton<UIModel>.Instance.RemoveUI3DActorCamera(UIName);
            // Only an active guide is destroyed, but the reference is cleared either way.
            if(BeginnerGuideView != null && BeginnerGuideView.Active)
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(BeginnerGuideView);
            }
            BeginnerGuideView = null;
        }

        /// <summary>更新UI界面动效播放组(TweenGroup会在这里注册)</summary>
        public void RefreshUIActorGroup(TweenGroup newGroup = null)
        {
            // Slots are created once, with one null entry per UIActorGroupType value below Max.
            if (null == UIActorGroups)
            {
                UIActorGroups = new List<UIActorGroupList>();
                for (int i = 0; i < (int) UIActorGroupType.Max;i++)
                {
                    UIActorGroups.Add(null);
                }
            }
            foreach (UIActorGroupList actorGroupList in UIActorGroups)
            {
                if (null != actorGroupList && null == newGroup)
                {
                    actorGroupList.Clear();
                }
            }
            // A single group is appended without clearing or a duplicate check, so registering the
            // same group twice makes it play twice.
            if (null != newGroup)
            {
                // A type below Default or beyond the slot count is logged and dropped.
                if (newGroup.UiActorGroupType < UIActorGroupType.Default || 
                    (int)newGroup.UiActorGroupType >= UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", newGroup.UiActorGroupType,
                        ", gameObject is ",
                        newGroup.name);
                    return;
                }
                if (null == UIActorGroups[(int)newGroup.UiActorGroupType])
                {
                    UIActorGroups[(int)newGroup.UiActorGroupType] = new UIActorGroupList();
                }
                UIActorGroups[(int)newGroup.UiActorGroupType].UIActorGroups.Add(newGroup);
                return;
            }

            foreach (UIActorGroupList actorGroupList in UIActorGroups)
            {
                if (null != actorGroupList)
                {
                    actorGroupList.Clear();
                }
            }

            // A full rebuild collects every TweenGroup in the children, including inactive ones.
            TweenGroup[] groups = GetComponentsInChildren<TweenGroup>(true);

            if (null == groups)
            {
                return;
            }
            foreach (TweenGroup group in groups)
            {
                if (null == group)
                {
                    continue;
                }
                // Out-of-range types are logged and skipped, and the rest are still registered.
                if (group.UiActorGroupType < UIActorGroupType.Default ||
                    (int)group.UiActorGroupType >= UIActorGroups.Count)
                {
                    LogManager.LogError("The ui dynamic effect type is ", group.UiActorGroupType,
                        ", gameObject is ",
                        group.name);
                    continue;
                }
                if (null == UIActorGroups[(int)group.UiActorGroupType])
                {
                    UIActorGroups[(int)group.UiActorGroupType] = new UIActorGroupList();
                }
                UIActorGroups[(int)group.UiActorGroupType].UIActorGroups.Add(group);
            }
        }

        /// <summary>播放UI界面动效播放组</summary>
        public void PerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default, bool isReverse = false)
        {
            // A missing slot or an out-of-range type returns without doing anything.
            if (null == UIActorGroups || UIActorGroups.Count <= (int) uiActorGroupType || (int)uiActorGroupType < (int)UIActorGroupType.Default ||
                UIActorGroups[(int) uiActorGroupType] == null || UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return;
            }
            foreach (TweenGroup group in UIActorGroups[(int) uiActorGroupType].UIActorGroups)
            {
                // Null and disabled groups are skipped.
                if (null == group || !group.enabled)
                {
                    continue;
                }
                group.Play(isReverse);
            }
        }

        /// <summary>停止播放UI界面动效播放组</summary>
        public void StopPerformUIActorGroup(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            if (null == UIActorGroups || UIActorGroups.Count <= (int)uiActorGroupType || (int)uiActorGroupType < (int)UIActorGroupType.Default ||
                UIActorGroups[(int)uiActorGroupType] == null || UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return;
            }
            foreach (TweenGroup group in UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == group || !group.enabled)
                {
                    continue;
                }
                group.StopPlay();
            }
        }

        /// <summary>在UICfg中配置UI的2种动效类型播放的动效时间,要求UI的Prefab上绑定TweenGroup组件,标记播放组类型TweenGroup.UiActorGroupType</summary>
        public float GetUIActorGroupTime(UIActorGroupType uiActorGroupType = UIActorGroupType.Default)
        {
            // An unknown or empty slot gives 0.
            if (null == UIActorGroups || UIActorGroups.Count <= (int)uiActorGroupType || (int)uiActorGroupType < (int)UIActorGroupType.Default ||
                UIActorGroups[(int)uiActorGroupType] == null || UIActorGroups[(int)uiActorGroupType].UIActorGroups == null)
            {
                return 0;
            }
            float showTimeInSeconds = 0;
            foreach (TweenGroup group in UIActorGroups[(int)uiActorGroupType].UIActorGroups)
            {
                if (null == group)
                {
                    continue;
                }
                // Takes the longest group time, counting disabled groups too. For example, groups
                // of 0.2 and 0.5 give 0.5.
                showTimeInSeconds = Math.Max(showTimeInSeconds, group.TimeInSeconds);
            }
            return showTimeInSeconds;
        }

        /// <summary>点击信号（神策逻辑要用到）</summary>
        public void OnClick(GameObject go, PointerEventData eventData)
        {
            OnClickSignal.Dispatch(go.GetComponent<EventTriggerListener>());
        }

        /// <summary>是否在这个UI界面显示货币条，有货币条组件时，这个方法也要一起改掉</summary>
        protected virtual bool NeedShowCurrencyTiaoInUIView()
        {
            // The base version returns true for every screen.
            return true;
        }

        /// <summary>初始化UI上3DActor的操作</summary>
        public void InitUIActor()
        {
            // Nothing happens without a RawImage.
            RawImage actorShow = GetActorShow();
            if (null == actorShow)
            {
                return;
            }
            actorShow.gameObject.SetActiveSilent(true);
            // Attaches this screen's actor camera texture, which is null if no camera is
            // registered.
            actorShow.texture = UI3DRenderTexture;
        }

        /// <summary>隐藏UI上3DActor的操作</summary>
        public void HideActor()
        {
            // 回收机体
            if (ActorController != null)
            {
                // The previous actor is destroyed immediately, and the field is cleared so that
                // OnHide does not destroy it again.
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }
            // 制空纹理和隐藏
            RawImage actorShow = GetActorShow();
            if (null == actorShow)
            {
                return;
            }
            // The texture is detached before hiding, so the RawImage no longer references the
            // camera output.
            actorShow.texture = null;
            actorShow.gameObject.SetActiveSilent(false);
            // 清理记录
            Singleton<UIModel>.Instance.RemoveUI3DActorCamera(UIName);
        }

        /// <summary>异步生成UI展示相关的机体（3D界面演员）数据,机体引用存在ActorController属性中</summary>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, int modelId)
        {
            // Any existing actor is replaced, not reused.
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var actorShow = GetActorShow();
            if (null == actorShow)
            {
                LogManager.LogError("没有找到RawImage");
                // Without a RawImage, no actor is created and the coroutine ends.
                yield break;
            }
            // The actor is created against this screen's camera, with a TransformData built from
            // the given transform.
            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(modelId,
                Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName), new TransformHelper.TransformData(transformData));

            // 让actor走prefab加载异步+预加载流程,异步创建完成后,把渲染纹理挂到UI上
            yield return ActorController.InstantiateAsync(
                isTakeObjFromPool: true, 
                prefabPoolManager: ManagerMediator.UIModelPreloadedPrefabPoolManager, 
                priority: PrefabPoolManager.PrefabPriority.High);

            // The texture is attached and shown only after the asynchronous instantiation
            // completes.
            actorShow.texture = UI3DRenderTexture;
            actorShow.gameObject.SetActiveSilent(true);
        }

        /// <summary>异步生成UI展示相关的机体（3D界面演员）数据,机体引用存在ActorController属性中</summary>
        public IEnumerator ShowUI3DActorAsync(Transform transformData, string prefabResourcePath)
        {
            // Same flow as the model-id overload, but the actor is created from a prefab resource
            // path.
            if (ActorController != null)
            {
                ManagerMediator.ActorObjectManager.DestroyObjectImmediately(ActorController);
                ActorController = null;
            }

            var actorShow = GetActorShow();
            if (null == actorShow)
            {
                LogManager.LogError("没有找到RawImage");
                yield break;
            }
            ActorController = ManagerMediator.ActorObjectManager.CreateUI3DActor(prefabResourcePath,
                Singleton<UIModel>.Instance.GetUI3DActorCamera(UIName), new TransformHelper.TransformData(transformData));

            // 让actor走prefab加载异步+预加载流程,异步创建完成后,把渲染纹理挂到UI上
            yield return ActorController.InstantiateAsync(
                isTakeObjFromPool: true,
                prefabPoolManager: ManagerMediator.UIModelPreloadedPrefabPoolManager,
                priority: PrefabPoolManager.PrefabPriority.High);

            actorShow.texture = UI3DRenderTexture;
            actorShow.gameObject.SetActiveSilent(true);
        }

        /// <summary>参数类</summary>
        public class ShowParam
        {
            /// <summary>
            /// Holds the open parameters by position; each accessor reads or writes one index.
            /// </summary>
            private readonly List<object> _params;

            public ShowParam(object[] param)
            {
                // A null array gives an empty list, so GetParam returns its default for every
                // index.
                if (null == param)
                {
                    _params = new List<object>();
                }
                else
                {
                    // The array is copied, so SetParam never changes the caller's array.
                    _params = param.ToList();
                }
            }

            public bool IsTargetType<T>(int index)
            {
                // The index must be between 0 and Count - 1, because the List indexer throws
                // outside that range.
                return _params[index] is T;
            }

            public T GetParam<T>(int index = 0, T defaultValue = default(T))
            {
                // An out-of-range index returns defaultValue. An element of the wrong type throws
                // on the cast, and a null element unboxed to a value type throws too. For example,
                // with params {"a", 5}, GetParam<int>(1) gives 5 and GetParam<int>(2, -1) gives
                // -1.
                return index >= 0 && index < _params.Count ? (T)_params[index] : defaultValue;
            }

            public void SetParam<T>(int index, T value)
            {
                // Negative indices are ignored.
                if (index < 0)
                {
                    return;
                }
                // Inside the range the element is replaced. Past the end, the list is grown to
                // index + 1 elements through Resize, with a factory that returns value.
                if (index < _params.Count)
                {
                    _params[index] = value;
                }
                else
                {
                    //索引范围越界说明是新类型参数，尝试进行沙盒内部修改，不影响集合外的元素
                    _params.Resize(index + 1, () => value);
                }
            }
        }
    }
}
