/*
 * Singleton event hub that maps each event name to a single callback, which receives an ArrayList
 * of arguments; the map is created lazily on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;

namespace com.bribevex.Context.Game3D.responder
{
    public class NResponder : Singleton<NResponder>
    {
        private Dictionary<string, Action<ArrayList>> _map;


        private void init()
        {
            if (this._map == null) {
                this._map = new Dictionary<string, Action<ArrayList>>();
            }
        }

        //添加事件
        public void addEventListener(string eventName, Action<ArrayList> callback)
        {
            this.init();
            // Only the first listener for a name is kept, and later adds for that name are ignored
            // until it is removed.
            if (!this._map.ContainsKey(eventName))
            {
                this._map.Add(eventName, callback);
            }

        }
        //移除事件 (只移除同一个回调)
        public void removeEventListener(string eventName, Action<ArrayList> callback)
        {
            this.init();
            Action<ArrayList> listener;
            // Removal happens only when the given delegate equals the registered one, so another
            // callback cannot unregister it by name alone.
            if (this._map.TryGetValue(eventName, out listener) && listener == callback)
            {
                this._map.Remove(eventName);
            }
        }
        //派发事件
        public void dispatchEvent(string eventName, ArrayList arr)
        {
            this.init();
            // Dispatching a name that has no listener does nothing.
            if (this._map.ContainsKey(eventName))
            {
                Action<ArrayList> listener;
                this._map.TryGetValue(eventName, out listener);
                listener?.Invoke(arr);
            }
        }

       



    }
}
