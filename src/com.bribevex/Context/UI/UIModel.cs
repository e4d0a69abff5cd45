/*
 * Keeps the shared state of the UI layer: canvases and cameras, the list of open views, a cache of
 * closed views, per-view 3D actor cameras and flags for overlay objects. CreateUIView builds a
 * view under the canvas for its sorting layer, or hands back a cached one, and passes the
 * resulting UILoadState to a callback. Tick forwards frame time to the scene loading view and each
 * active view, then calls TickCached, which disposes cached views whose time has run out. Clear
 * and DestroyAllCachedUIViews dispose cached load states and reset the view collections, such as
 * on a scene change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using RUnity;
using RUnity.Common;
using com.bribevex.SDK;
using com.bribevex.view.InGame;
using UnityEngine.UI;
using UnityEngine.Scripting;
using UnityEngine.Video;
using Object = UnityEngine.Object;
using System.Linq;
using com.bribevex.Context.UI.Profile;
using Wintellect.PowerCollections;
using ILogger = RUnity.Common.ILogger;

namespace com.bribevex.Context.UI
{
    public class UIModel : Singleton<UIModel>
    {
        public bool IsShowWait
        {
            get
            {
                // An OpenUIStartTime of -1 means no UI open is being timed. Otherwise ShowWaitTime
                // is scaled by 1000, so with 0.1 the result turns true once 100 ServerTime units
                // have passed since the open started.
                if (OpenUIStartTime == -1)
                    return false;
                var showWait = ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime >= ShowWaitTime*1000;
                LogManager.LogError(ManagerMediator.SystemTimeManager.ServerTime - OpenUIStartTime);
                return showWait;
            }
        }
        /// <summary>
        /// Vertical spacing between cloned 3D actor cameras. GetUI3DActorCamera multiplies it by
        /// the numeric value of the UI name.
        /// </summary>
        public const float UI3DActorCameraDistance = 20;
        
        public long OpenUIStartTime;
        public const float ShowWaitTime = 0.1f;
        /// <summary>
        /// Open views in opening order. GetTopActiveUI treats the last entry as the top one.
        /// </summary>
        public readonly List<UILoadState> ActiveUIViews = new List<UILoadState>();
        public readonly List<UIDefine.Name> FullScreenUINames = new List<UIDefine.Name>();
        public readonly Dictionary<UIDefine.Name , List<UIDefine.Name>> PopupUINames = new Dictionary<UIDefine.Name , List<UIDefine.Name>>();
        public readonly Dictionary<UIDefine.Name , Camera> UI3DActorCameras = new Dictionary<UIDefine.Name , Camera>();
        
        public SceneTankActorController SceneTankActorController;
        public Transform RootTransform;
        
        public UILoadState SceneLoadingUILoadState {get;set;}

        private readonly Dictionary<UIDefine.Name, UIView.ShowParam> _stateKeepParams = new Dictionary<UIDefine.Name ,UIView.ShowParam>();

        public GameObject UICanvasGo {get;set;}

        public Camera UI2DCamera {get;set;}

        public Camera UI2DHighlightCamera {get;set;}

        public Camera UI3DCamera {get;set;}
        
        public Canvas SceneCanvas {get;set;}
        
        public Canvas BattleCanvas {get;set;}
        
        public SceneBackgroundElementView SceneBackgroundElementView {get;set;}
        
        /// <summary>
        /// The setter is public and the getter is private, so other code only hands these objects
        /// in. The Is...Show properties below are the only way to read or toggle them.
        /// </summary>
        public GameObject UIMask
        {
            set;
            private get;
        }
        public GameObject UIBlockRaycast
        {
            set;
            private get;
        }
        public GameObject WaitServerResponse
        {
            set;
            private get;
        }

        public GameObject GuangBoColumn {get; set;}
        public bool IsUIMaskShow 
        { 
            // With no object assigned, reading gives false and setting does nothing.
            get => null!= UIMask && UIMask.activeInHierarchy;
            set
            {
                if (null == UIMask)
                    return;
                UIMask.SetActiveSilent(value);
            }
        }
        public bool UIBlockRaycastShow 
        { 
            get => null != UIBlockRaycast && UIBlockRaycast.activeInHierarchy;
            set
            {
                if (null == UIBlockRaycast)
                    return;
                UIBlockRaycast.SetActiveSilent(value);
            }
        }
        public bool IsShowWaitServerResponse 
        { 
            get => null != WaitServerResponse && WaitServerResponse.activeInHierarchy; 
            set 
            {
                if (null == WaitServerResponse)
                    return;
                WaitServerResponse.SetActiveSilent(value);
            }
        }
	    public TopNoticeElementView TopNotice { get; set; }

        public Transform UIPrefabRoot { get; set; }
        
     
        /// <summary>
        /// Disposes the load state of every cached view and of the scene loading view, then empties
        /// the cache and the view lists. UI3DActorCameras, the state keep params and Canvases are
        /// left as they are.
        /// </summary>
        public void Clear()
        {
            foreach (var cachedUIView in CachedUIViewDict.Values)
            {
                if (cachedUIView.UILoadState != null)
                    cachedUIView.UILoadState.DoDispose();
            }
            if (SceneLoadingUILoadState != null)
                SceneLoadingUILoadState.DoDispose();
            SceneLoadingUILoadState = null;
            CachedUIViewDict.Clear();
            
            ActiveUIViews.Clear();
            PopupUINames.Clear();
            FullScreenUINames.Clear();
        }

        /// <summary>
        /// Returns the canvas of the given SortingLayerType, or null
        /// </summary>
        /// <param name="sortingLayerType"></param>
        /// <returns></returns>
        public Canvas GetCanvas(SortingLayerType sortingLayerType)
        {
            // An undefined enum value returns null without logging. A defined one is looked up by
            // its name string, which is the key Canvases uses.
            if (!sortingLayerType.IsEnumDefined())
                return null;
            var key = sortingLayerType.ToString();
            if (!Canvases.ContainsKey(key))
            {
                LogManager.LogError("Can't find canvas of ", key);
                return null;
            }
            return Canvases[key];
        }
        /// <summary>
        /// UI
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsUIActive(UIDefine.Name id)
        {
            return null != GetActiveUI(id);
        }
        /// <summary>
        /// UILoadState
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UILoadState GetActiveUILoadState(UIDefine.Name id)
        {
            return ActiveUIViews.Find(tempUILoadState => tempUILoadState.UIName == id);
        }
        /// <summary>
        /// GetActiveUILoadStateUIView
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UIView GetActiveUI( UIDefine.Name id)
        {
            var tempUILoadState = GetActiveUILoadState(id);
            if (tempUILoadState == null)
                return null;
            return tempUILoadState.UIView;
        }
        /// <summary>
        /// UI
        /// </summary>
        public UIView GetTopActiveUI()
        {
            UILoadState tempUILoadState = null;
            // The loop breaks on its first pass, so this picks the last element of ActiveUIViews,
            // or null when the list is empty.
            for (var tempIndex = ActiveUIViews.Count - 1;tempIndex >= 0;--tempIndex)
            {
                tempUILoadState = ActiveUIViews[tempIndex];
                break;
            }
            if (tempUILoadState == null)
                return null;
            return tempUILoadState.UIView;
        }
        /// <summary>
        /// Type
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UIDefine.OpenType GetUIType(UIDefine.Name id)
        {
            var uiData =ManagerMediator.ConfigManager.UIConfig.Find(id);
            // A UI without a config entry is treated as full screen.
            if (null == uiData)
                return UIDefine.OpenType.FullScreen;
            return uiData.Type;
        }

        public void Tick(float deltaTimeInSecond)
        {
            if (SceneLoadingUILoadState != null && null != SceneLoadingUILoadState.UIView)
                SceneLoadingUILoadState.UIView.OnTickSignal.Dispatch(deltaTimeInSecond);
            foreach (var tempUILoadState in ActiveUIViews)
            {
                if (null==tempUILoadState || null == tempUILoadState.UIView)
                    continue;
                tempUILoadState.UIView.OnTickSignal.Dispatch(deltaTimeInSecond);
            }
            // Cache expiry is driven by this per-frame call, so cached views are only released
            // while Tick keeps running.
            TickCached();
        }

        /// <summary>
        /// Creates the UIView, or takes it from the cache
        /// </summary>
        /// <param name="uiName"></param>
        /// <param name="action">UIView</param>
        /// <returns></returns>
        public IEnumerator CreateUIView(UIDefine.Name uiName, Action<UILoadState> action)
        {
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.UI);
            Singleton<LogManager>.Instance.ResetWatch(LogManager.StopWatchType.Monitoring);
            // A cache hit removes the entry first, so the same view can't be handed out twice. The
            // callback then runs at once, and no new load happens.
            if (CachedUIViewDict.TryGetValue(uiName, out var cachedUIView))
            {
                CachedUIViewDict.Remove(uiName);
                action(cachedUIView.UILoadState);
                yield break;
            }
            var uiData = ManagerMediator.DataManager.ConfigManager.UIConfig.Find(uiName);
            if (null == uiData)
            {
                LogManager.LogError("没有配置", uiName);
                yield break;
            }
            // NameDefineDict supplies both parts of the view: the Key is the component type added
            // to the prefab, and the Value's transform is the template instantiated under the
            // canvas.
            if (!UIDefine.NameDefineDict.TryGetValue(uiName, out var type))
            {
                LogManager.LogError(uiName, "没有定义类型");
                yield break;
            }
            var canvas = GetCanvas(uiData.SortingLayerType);
            if (null == canvas)
            {
                LogManager.LogError("找不到UI对应的Canvas");
                yield break;
            }
            var instanceGo = canvas.gameObject.Instantiate(type.Value.transform);
            if (null == instanceGo)
            {
                LogManager.LogError(uiName,"无法得到Canvas");
                yield break;
            }
            // The children are first gathered into a list, because destroying them while
            // enumerating the transform would change the sequence being walked. Only the emptied
            // template object stays as the container.
            List<Transform> childs = new List<Transform>();
            foreach (Transform child in instanceGo.transform)
            {
                childs.Add(child);
            }

            for (int i = 0; i < childs.Count; i++)
            {
                GameObjectHelper.DestroyImmediate(childs[i].gameObject);
            }

            // The prefab is loaded as a child of the emptied container, so it sits under the
            // chosen canvas and its sorting.
            var uiResourceLoader = RInstancePrefabLoader.Load(uiData.PrefabPath,false,instanceGo.transform);
            if (null == uiResourceLoader)
            {
                LogManager.LogError("Can not load ui ", uiName, " of ", uiData.PrefabPath);
                yield break;
            }
            var uiLoadState = new UILoadState
            {
                UIName = uiName,
                UIData = uiData,
                UIResourceLoader = uiResourceLoader
            };
            
            yield return uiResourceLoader.WaitForCompleteAsync();
            // On failure the loader is released and the container destroyed. The callback is not
            // called on any failure path, so callers must not wait on it for an error.
            if (!uiResourceLoader.IsSuccess)
            {
                LogManager.LogError("无法加载预设" ,uiData.PrefabPath);
                AbstractResourceLoader.Release(ref uiLoadState.UIResourceLoader);
                GameObjectHelper.DestroyImmediate(instanceGo);
                yield break;
            }
            // The instance is kept inactive here; showing it is left to the code that receives the
            // load state.
            uiResourceLoader.InstanceAsset.SetActive(false);

            // The prefab takes the layer of the canvas-side container, so the UI camera for that
            // canvas renders it.
            uiResourceLoader.InstanceAsset.SetLayer(instanceGo.layer);
            var uiView = uiResourceLoader.InstanceAsset.AddComponent(type.Key) as UIView;
            if (null == uiView)
            {
                LogManager.LogError("Can not get uiView of ui ", uiName, " of ", uiData.PrefabPath);
                yield break;
            }
            uiLoadState.UIView = uiView;
            uiView.UILoadState = uiLoadState;
            uiView.UIData = uiData;
            uiView.SortingLayerType = uiData.SortingLayerType;
            uiView.UIName = uiName;
            uiView.Canvas = instanceGo.GetComponent<Canvas>();
            var quit = uiView.RectTransform.transform.Find("Quit");
            
            // Safe-area insets apply when there is no "Quit" child or that child has a Button, and
            // the root is not centred on either anchor.
            if (quit == null || quit.GetComponent<Button>() != null)
            {
                if (ManagerMediator.ScreenDevice.IsNotchInScreen &&
                    uiView.RectTransform.anchorMax != Vector2.one * 0.5f &&
                    uiView.RectTransform.anchorMin != Vector2.one * 0.5f)
                {
                    var distance = ManagerMediator.ConfigManager.ClientConfig.LiuHaiScreenEdgeDistance;
                    // Example: with a distance of 40 in landscape, offsetMin becomes (40, 0) and
                    // offsetMax (-40, 0), so the view loses 80 units of width, 40 on each side. In
                    // portrait the same is done top and bottom.
                    if (ManagerMediator.ScreenDevice.IsLandscape)
                    {
                        uiView.RectTransform.offsetMax = new Vector2(-distance, 0);
                        uiView.RectTransform.offsetMin = new Vector2(distance, 0);
                    }
                    else
                    {
                        uiView.RectTransform.offsetMax = new Vector2(0, -distance);
                        uiView.RectTransform.offsetMin = new Vector2(0, distance);
                    }
                }
            }
            
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "instantiate:" + uiName);
            Singleton<LogManager>.Instance.StartWatch(LogManager.StopWatchType.Monitoring);
            // Injection runs after the component is added and its fields are set, so the injected
            // view already knows its name, data and canvas.
            Singleton<AutoUIInjectFactory>.Instance.GetUIInject(uiView);
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.Monitoring, "GetUIInject:" + uiName);
            Singleton<LogManager>.Instance.PrintWatch(LogManager.StopWatchType.UI, "CreateUIView:" + uiName);
            Singleton<LogManager>.Instance.AddatlasObjList(uiResourceLoader.InstanceAsset, uiName);
            action(uiLoadState);
        }

        public Camera GetUI3DActorCamera(UIDefine.Name id)
        {
            var uiData = 
                ManagerMediator.DataManager.ConfigManager.UIConfig.Find(id);
            if (null == uiData)
            {
                LogManager.LogError("没有配置" , id);
                return null;
            }
            // One camera per UI name. Repeated calls return the same camera until
            // RemoveUI3DActorCamera drops it.
            if (UI3DActorCameras.TryGetValue(id, out var tempCamera))
                return tempCamera;
            // Each camera is a clone of UI3DCamera, raised by the name's numeric value times 20.
            // Value 3, for example, sits 60 units above the source, which keeps the actor scenes
            // of different UIs apart.
            tempCamera = UI3DCamera.gameObject.Instantiate(position:UI3DCamera.transform.position + Vector3.up * (int)id *UI3DActorCameraDistance,
                rotation:UI3DCamera.transform.rotation).GetComponent<Camera>();
            if (null == tempCamera)
            {
                LogManager.LogError("不能创建UI3DActor的摄像机" , id);
                return null;
            }
            tempCamera.name += id.ToString();
            // The render texture arrives in a callback, so the camera is returned and active
            // before its target texture is set. A copy of the loaded texture is made so each
            // camera owns its own.
            var tempRenderTextureLoader = 
                RSimpleResourceLoader<RRenderTextureLoader , RenderTexture>.Load(PathUtils.UI3DActorRenderTextureResourcePath,
                (isOk , renderTexture) =>
                {
                    if (!isOk || null == renderTexture)
                    {
                        LogManager.LogError("无法加载", PathUtils.UI3DActorRenderTextureResourcePath);
                        return;
                    }
                    tempCamera.targetTexture = Object.Instantiate(renderTexture);
                    // The light prefab is attached only if the UI is already active when the
                    // texture arrives. If it is not, an error is logged and the camera keeps its
                    // texture but gets no light.
                    var activeUIView = GetActiveUI(id);
                    if (activeUIView == null)
                    {
                        LogManager.LogError(id, " don`t actiove!");
                        return;
                    }
                       
                    RInstancePrefabLoader.Load(activeUIView.GetLightPath(), true, tempCamera.transform );
                });
            // Registered before the texture callback may run, so later calls in between get this
            // same camera.
            UI3DActorCameras.Add(id , tempCamera);
            // The configured field of view is cast to int, so a value such as 45.7 becomes 45.
            tempCamera.fieldOfView = (int)uiData.UI3DCameraFieldOfView;
            tempCamera.gameObject.SetActiveSilent(true);
            return tempCamera;
        }

        public void RemoveUI3DActorCamera(UIDefine.Name id)
        {
            if (!UI3DActorCameras.TryGetValue(id , out var tempCamera))
                return;
            // The target is detached before the copied texture is destroyed, so the camera never
            // points at a destroyed texture.
            var tempRenderTexture = tempCamera.targetTexture;
            tempCamera.targetTexture = null;
            if (null != tempRenderTexture)
                Object.DestroyImmediate(tempRenderTexture);
            tempCamera.gameObject.Destroy();
            UI3DActorCameras.Remove(id);
        }

        /// <summary>
        /// Builds a ShowParam with a null argument on first request and stores it. Every later call
        /// for the same name returns that same object, so state written to it lasts across opens.
        /// Clear does not reset it.
        /// </summary>
        public UIView.ShowParam GetStateKeepParam(UIDefine.Name id)
        {
            if (_stateKeepParams.TryGetValue(id, out var tempStateKeepParam))
                return tempStateKeepParam;
            tempStateKeepParam = new UIView.ShowParam(null);
            _stateKeepParams.Add(id, tempStateKeepParam);
            return tempStateKeepParam;
        }
        /// <summary>
        /// Run-time seconds between scans for expired cache entries.
        /// </summary>
        private const float _checkCachedUIViewIntervalInSeconds = 10;
        private float _lastCheckCachedUIViewTimeInSeconds;
        /// <summary>
        /// At most one cached view per UI name. CachedUIView is a struct, so each entry holds its
        /// own copy of the fields.
        /// </summary>
        public readonly Dictionary<UIDefine.Name, CachedUIView> CachedUIViewDict = new Dictionary<UIDefine.Name, CachedUIView>();
        /// <summary>
        /// Names marked for disposal. TickCached empties it after it processes at least one name.
        /// </summary>
        public Set<UIDefine.Name> NextCheckDestroyedCachedUIViews = new Set<UIDefine.Name>();
        
        /// <summary>
        /// Pending marks are dropped, then only entries without a view, or whose config asks for
        /// release on scene change, are marked. TickCached disposes them at once; other entries
        /// wait for their expiry time.
        /// </summary>
        public void DestroyAllCachedUIViews()
        {
            NextCheckDestroyedCachedUIViews.Clear();
            foreach (var tempKeyValuePair in CachedUIViewDict)
            {
                if (tempKeyValuePair.Value.UILoadState == null || null == tempKeyValuePair.Value.UILoadState.UIView || tempKeyValuePair.Value.UILoadState.UIView.UIData.IsRecyleImmediatelyOnChangeScene)
                {
                    NextCheckDestroyedCachedUIViews.Add(tempKeyValuePair.Key);
                }
            }
            TickCached();
        }
        
        private void TickCached()
        {
            var tempCurrentTimeInSeconds = 
                ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds();
            // Example: with the last scan at 30 s, a tick at 39.5 s skips the scan and one at 40 s
            // runs it. Marked names are still processed on every tick.
            if (tempCurrentTimeInSeconds - _lastCheckCachedUIViewTimeInSeconds >= _checkCachedUIViewIntervalInSeconds)
            {
                foreach (var tempKeyValuePair in CachedUIViewDict)
                {
                    if (tempKeyValuePair.Value.UILoadState == null || tempKeyValuePair.Value.DestroyTimeInSeconds <=
                        tempCurrentTimeInSeconds)
                    {
                        NextCheckDestroyedCachedUIViews.Add(tempKeyValuePair.Key);
                    }
                }

                _lastCheckCachedUIViewTimeInSeconds = tempCurrentTimeInSeconds;
            }

            var tempDestroyInstanceNumber = NextCheckDestroyedCachedUIViews.Count;
            foreach (var tempUIName in NextCheckDestroyedCachedUIViews)
            {
                // A marked name that CreateUIView took out of the cache in the meantime is no
                // longer found and is skipped.
                if (CachedUIViewDict.TryGetValue(tempUIName , out var tempCachedUIView))
                {
                    if (tempCachedUIView.UILoadState != null)
                        tempCachedUIView.UILoadState.DoDispose();
                    CachedUIViewDict.Remove(tempUIName);
                }
            }
            if (tempDestroyInstanceNumber <= 0)
                return;
            NextCheckDestroyedCachedUIViews.Clear();
        }

        /// <summary>
        /// DestroyTimeInSeconds uses the same run-time clock as TickCached; once that clock reaches
        /// it, the entry is marked at the next scan.
        /// </summary>
        public struct CachedUIView
        {
            public UILoadState UILoadState;
            public float DestroyTimeInSeconds;
        }

        /// <summary>
        /// Keyed by the SortingLayerType name string, which is the key GetCanvas builds.
        /// </summary>
        public readonly Dictionary<string, Canvas> Canvases = new Dictionary<string, Canvas>();
        
        /// <summary>
        /// Releases the sprites and fonts held for the given transform through their loaders.
        /// </summary>
        public static void ReleaseUIResource(Transform transform)
        {
			RSpriteLoader.ReleaseAllSprites(transform);
            RFontLoader.ReleaseAllFonts(transform);
        }

        /// <summary>
        /// UIAutoInjectUITouch
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parentTransform"></param>
        public T InitUIView<T>(string path, Transform parentTransform) where T : class
        {
            // The prefab is loaded under parentTransform, then AutoInjectUI wraps its instance as
            // type T.
            var iUI = AutoInjectUI.TouchAutoInjectUI(RInstancePrefabLoader.Load(path, true, parentTransform).InstanceAsset, typeof(T));
            var view = iUI as T;
            // A failed cast is logged and null is still returned, so callers must check the
            // result.
            if (null == view)
            {
                LogManager.LogError(typeof(T),@" == null  path: ",path);
            }
            return view;
        }

    }
}
