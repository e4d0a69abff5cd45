/*
 * Builds the UI root at startup. It instantiates the canvas layout prefab under the UI model's
 * canvas object, stores the helper nodes in UIModel and hides them. It then collects every sorting
 * layer the UI config needs and copies a hidden Canvas template once for each of those layers.
 * Each copy gets the layer's name and order and is stored in UIModel.Canvases under the layer
 * name. If the prefab fails to load, nothing is stored and no canvases are made.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// UI上下文启动: 在场景UI根下生成UICanvas布局, 取出等待/遮挡/广播条/场景背景/UI3D摄像机节点(先隐藏),
    /// 并用其中的Canvas为UIConfig用到的每个层级做一个Canvas模板(UIModel.Canvases, 打开界面时复制)
    /// </summary>
    public class UIStartCommand : UIBaseCommand
    {
        public override void Execute()
        {
            // The load is synchronous, so the instance is ready on the next line.
            GameObject canvasGo = RInstancePrefabLoader.Load(PathUtils.UICanvasResourcePath, true, UIModel.UICanvasGo.transform).InstanceAsset;
            if (null == canvasGo)
            {
                LogManager.LogError("无法加载", PathUtils.UICanvasResourcePath);
                return;
            }
            Transform root = canvasGo.transform;
            // Every node looked up here must exist in the prefab, because the lines below call
            // members on the results without checking them.
            UIModel.WaitServerResponse = Find(root, "WaitServerResponse");
            UIModel.UIBlockRaycast = Find(root, "UIBlockRaycast");
            UIModel.GuangBoColumn = Find(root, "GuangBoColumn");
            UIModel.SceneBackgroundElementView = AutoInjectUI.TouchAutoInjectUI<SceneBackgroundElementView>(Find(root, "SceneBackground"));
            UIModel.UI3DCamera = Find(root, "UI3DCamera").GetComponent<Camera>();
            // The wait indicator and the raycast blocker start hidden, set through their UIModel
            // setters.
            UIModel.IsShowWaitServerResponse = false;
            UIModel.UIBlockRaycastShow = false;
            UIModel.GuangBoColumn.SetActiveSilent(false);
            UIModel.SceneBackgroundElementView.gameObject.SetActiveSilent(false);
            UIModel.UI3DCamera.gameObject.SetActiveSilent(false);

            // 弹窗会被提到下层界面的上一层, 所以每个用到的层级连同其上连续的层级都要有Canvas
            var layers = new SortedSet<SortingLayerType>();
            ManagerMediator.ConfigManager.UIConfig.Foreach((uiName, uiData) =>
            {
                // Adds the configured layer and each layer above it, and stops at Max or at the
                // first value that fails IsEnumDefined. For example, a UI on layer N with Max at
                // N+3 adds N, N+1 and N+2. Several UIs on the same layer collapse into one set
                // entry.
                for (SortingLayerType layer = uiData.SortingLayerType; layer.IsEnumDefined() && layer < SortingLayerType.Max; layer++)
                {
                    layers.Add(layer);
                }
                return true;
            });
            GameObject template = Find(root, "Canvas");
            // The template is hidden before it is copied, so the template itself never shows as a
            // canvas.
            template.SetActiveSilent(false);
            // SortedSet yields the layers in ascending order with no duplicates, so each layer
            // gets exactly one canvas, made in layer order.
            foreach (SortingLayerType layer in layers)
            {
                GameObject layerGo = template.Instantiate(root);
                layerGo.name = layer.ToString();
                Canvas canvas = layerGo.GetComponent<Canvas>();
                canvas.sortingLayerName = layer.ToString();
                // The sorting order is the enum's numeric value, so higher layers also sort later.
                canvas.sortingOrder = (int)layer;
                UIModel.Canvases[layer.ToString()] = canvas;
            }
        }

        /// <summary>
        /// Looks up a path relative to root, where slashes reach nested children. If the node is
        /// missing, it logs the prefab path and the node path and returns null instead of throwing.
        /// </summary>
        private static GameObject Find(Transform root, string path)
        {
            Transform node = root.Find(path);
            if (null == node)
            {
                LogManager.LogError(PathUtils.UICanvasResourcePath, "找不到节点", path);
                return null;
            }
            return node.gameObject;
        }
    }
}
