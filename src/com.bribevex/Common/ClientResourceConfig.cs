/*
 * Switches for resource loading: whether asset bundles are used, whether the editor loads from a
 * local server, and whether loading logs are shown.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    [System.Serializable]
    public class ClientResourceConfig : JsonData
    {
        public bool IsLoadAssetBundle;

        //是否从本地服务器加载
        public bool IsEditorLoadAssetBundle;

        //是否显示开发读取Log
        public bool IsShowLog;
    }
}
