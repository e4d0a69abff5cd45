/*
 * Exposes device details read from the .NET environment, a device id that persists across runs,
 * and quitting the app.
 */
using System;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 平台设备信息与退出
    /// </summary>
    public class PlatformDevice : UnitySingletonPersistent<PlatformDevice>
    {
        private const string UdidKey = "Udid";

        /// <summary>
        /// This is the name of the OS platform enum value, such as Win32NT.
        /// </summary>
        public string Platform => Environment.OSVersion.Platform.ToString();

        public string OperatingSystem => Environment.OSVersion.VersionString;

        public string DeviceModel => Environment.MachineName;

        /// <summary>设备唯一标识, 首次取用时生成并保存</summary>
        public string Udid
        {
            get
            {
                // The id is kept in PlayerPrefs, so it survives restarts; if the stored value is
                // missing or empty, a new id is made and saved.
                var udid = PlayerPrefs.GetString(UdidKey, "");
                if (string.IsNullOrEmpty(udid))
                {
                    // The "N" format gives 32 hex digits with no hyphens.
                    udid = Guid.NewGuid().ToString("N");
                    PlayerPrefs.SetString(UdidKey, udid);
                    PlayerPrefs.Save();
                }
                return udid;
            }
        }

        public void QuitApp()
        {
            LogManager.Log("QuitApp");
            // Application.Quit has no effect in the Unity Editor.
            Application.Quit();
        }
    }
}
