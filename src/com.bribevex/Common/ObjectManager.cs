/*
 * Keeps objects in a dictionary by Guid. Each Tick copies them into a reused list, ticks those not
 * flagged, then removes flagged ones through DestroyObject, which unregisters an object before
 * calling DestroyObjectReally. Destroy empties the dictionary first and then destroys every former
 * entry. An exception from one object's Tick is logged and does not stop the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    // 按 Guid 管理对象: Tick 推动所有对象, 并回收 IsNeedDestroy 的对象
    public class ObjectManager<T> : IObjectManager where T : class, IObject
    {
        private readonly Dictionary<ulong, T> _objects = new Dictionary<ulong, T>();
        private readonly List<T> _tickingObjects = new List<T>();

        public void Add(T obj)
        {
            if (obj != null)
            {
                // Indexer assignment means a second object with an equal Guid replaces the first
                // without destroying it.
                _objects[obj.Guid] = obj;
            }
        }

        public void DestroyObject(ulong guid)
        {
            T obj;
            if (_objects.TryGetValue(guid, out obj))
            {
                _objects.Remove(guid);
                DestroyObjectReally(obj);
            }
        }

        protected virtual void DestroyObjectReally(T obj)
        {
            obj.IsNeedDestroy = true;
            obj.Destroy();
        }

        public virtual void Tick(float deltaTimeInSecond)
        {
            // 对快照推动: 回调里增删对象不影响本次遍历, 本帧新增的对象下一帧才推动
            _tickingObjects.Clear();
            _tickingObjects.AddRange(_objects.Values);
            foreach (var obj in _tickingObjects)
            {
                if (obj.IsNeedDestroy)
                {
                    continue;
                }
                try
                {
                    obj.Tick(deltaTimeInSecond);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            foreach (var obj in _tickingObjects)
            {
                T current;
                // The identity check skips an object removed or replaced under its Guid during
                // this tick, so a newer object that shares the Guid is not destroyed.
                if (obj.IsNeedDestroy && _objects.TryGetValue(obj.Guid, out current) && current == obj)
                {
                    DestroyObject(obj.Guid);
                }
            }
            _tickingObjects.Clear();
        }

        public virtual void Destroy()
        {
            var objects = new List<T>(_objects.Values);
            _objects.Clear();
            foreach (var obj in objects)
            {
                DestroyObjectReally(obj);
            }
        }
    }
}
