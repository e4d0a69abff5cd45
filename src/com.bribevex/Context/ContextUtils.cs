/*
 * Starts module contexts by attaching their root view component to a GameObject named after the
 * root type. It also keeps a set of model singletons that TickModel advances on each call.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using Wintellect.PowerCollections;

namespace com.bribevex.Context
{
    public static class ContextUtils
    {
        

        public static void StartContext<TRoot>(Transform parentContext = null,IModelSingleton model = null) where TRoot:ContextView
        {
            string typeName = TypeUtils.GetTypeNameWithoutNamespace(typeof(TRoot));
            // Lookup is by type name without namespace among EntranceRoot's direct children, so
            // two roots with the same short name would collide.
            var rootTransform = ContextEntranceUtils.EntranceRoot.transform.Find(typeName);
            var root = rootTransform ? rootTransform.GetComponent<TRoot>() : null;
            if (root)
            {
                LogManager.LogError(typeName,"模块已经启动过");
                return;
            }

            // An existing child without the component is reused; otherwise a new GameObject is
            // created and then moved under parentContext.
            var context = rootTransform ? rootTransform.gameObject : new GameObject(typeName);
            context.AddComponent<TRoot>();
            context.transform.SetParentSilent(parentContext);
            if (model != null)
            {
                // Because this is a Set, adding the same model twice keeps one entry, so that
                // model is ticked once per call.
                AllModelSingletons.Add(model);
            }
        }


        public static Set<IModelSingleton> AllModelSingletons = new Set<IModelSingleton>();
        public static void TickModel(float deltaTimeInSecond)
        {
            // 刷新所有模块的数据
            foreach (var modelSingleton in AllModelSingletons)
            {
                // Each model is ticked inside its own try, so a model that throws is logged and
                // the rest still tick.
                try
                {
                    modelSingleton.Tick(deltaTimeInSecond);
                }
                catch (System.Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }
    }
}
