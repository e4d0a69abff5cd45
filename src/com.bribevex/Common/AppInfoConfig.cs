/*
 * Holds per-package app settings loaded as JSON and answers questions about the running build by
 * looking up its own package name. Init turns the serialized list into a dictionary keyed by
 * BundleID. Each per-app getter then asks NativeCodeGlobalInterface for the package name, trims
 * it, looks it up and reads one string field, converting it to an int or a bool where needed. An
 * unknown package logs an error and gets a fresh default entry, so lookups hand back an object
 * rather than null. Init must run before any lookup, because the dictionary only exists after it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.nativecode;
using com.bribevex.Context.Game.Ball;
using System;

namespace com.bribevex.Common
{
    [System.Serializable]
    public class AppInfoConfig : JsonData
    {
        /// <summary>
        /// Serialized list of entries, which can cover several packages. It is replaced by a single
        /// default entry when the ball model reports IsAllNotHave.
        /// </summary>
        [SerializeField]
        private List<AppInfo> _appMap;

        /// <summary>
        /// Lookup built from _appMap by TouchDict. It stays null until Init runs, and ExistBundleID
        /// dereferences it directly.
        /// </summary>
        private IDictionary<string, AppInfo> _bundleIDInfoDict;

        //服务器配置
        public string CDNServerBaseURL;

        public string DownloadServerBaseURL;

        public string DownloadServerTrueURL;

        public string ServerBaseURL;

        /// <summary>
        /// One package's settings, with every value kept as a string. Most on/off flags count as on
        /// only when the trimmed text equals "1", while IsForceUpdate counts anything except "0" as
        /// on.
        /// </summary>
        [System.Serializable]
        public class AppInfo
        {
            public string BundleID;
            public string FValue;
            public string ForceUpdate;
            public string ID;
            public string Version;
            public string DebugVersion;
            public string NextVersion;
            public string NextVersions;
            public string DownloadUrl;
            public string DownloadInfo;
            public string IsQuick;
            public string List;
            public string ShowRate;
            public string TiliTime;
            public string RedTime;
            public string MaxTiLiCount;
            public string Turn;
            public string IOSScore;
            /// <summary>
            /// Fills the fallback values that GetAppByBundleID returns for an unknown package. Turn
            /// and IOSScore are "false", which the "1" comparisons read as off.
            /// </summary>
            public void initDefaultData()
            {
                this.BundleID = "com.example.tableballnew";
                this.FValue = "1";
                this.ForceUpdate = "0";
                this.ID = "5692";
                this.Version = "1.0.0";
                this.DebugVersion = "1.0.0";
                this.NextVersion = "1.0.1";
                this.NextVersions = "1.0.1";
                this.DownloadUrl = "";
                this.DownloadInfo = "";
                this.IsQuick = "0";
                this.List = "";
                this.ShowRate = "3";
                this.TiliTime = "120";
                this.RedTime = "60";
                this.MaxTiLiCount = "20";
                this.Turn = "false";
                this.IOSScore = "false";
            }
        }

        /// <summary>
        /// Call once after the data is loaded and before any getter.
        /// </summary>
        public void Init()
        {
            TouchDict();
        }

        private void TouchDict()
        {
            //初始化ballmodel数据：
            if (Singleton<BallModel>.Instance.IsAllNotHave)
            {
                // When the ball model reports IsAllNotHave, the loaded list is dropped and
                // replaced by one default entry, so the default bundle ID is the only one that
                // resolves.
                AppInfo appInfo=new AppInfo() ;
                appInfo.initDefaultData();
                _appMap = new List<AppInfo>();
                _appMap.Add(appInfo);
            }


            // The dictionary is built only once. A second Init leaves it untouched even if _appMap
            // was just replaced above, and a null list leaves it null.
            if (_bundleIDInfoDict != null || _appMap == null)
            {
                return;
            }

            _bundleIDInfoDict = new Dictionary<string, AppInfo>(_appMap.Count);
            foreach (AppInfo appInfo in _appMap)
            {
                // Duplicate BundleIDs keep the first entry. Later ones are skipped so that
                // Dictionary.Add does not throw on the repeated key.
                if (ExistBundleID(appInfo.BundleID))
                {
                    continue;
                }

                _bundleIDInfoDict.Add(appInfo.BundleID, appInfo);
            }
        }

        public bool ExistBundleID(string bundleID)
        {
            return _bundleIDInfoDict.ContainsKey(bundleID);
        }

        public AppInfo GetAppByBundleID(string bundleID)
        {
            // Unknown IDs still produce a usable result: for example, a package missing from the
            // list logs an error and gets Version "1.0.0", ShowRate "3" and ForceUpdate "0".
            if (!ExistBundleID(bundleID))
            {
                LogManager.LogError("bundleID is not found, ", bundleID);
                var defaultInfo = new AppInfo();
                defaultInfo.initDefaultData();
                return defaultInfo;
            }

            return _bundleIDInfoDict[bundleID];
        }


        public string GetAppFValue()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).FValue.Trim();
        }

        public int GetAppVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            var appInfo = GetAppByBundleID(packageName.Trim());
            if (appInfo == null)
            {
                // GetAppByBundleID never returns null, so the call below with appInfo.Version is
                // the one that runs.
                return Version.GetVersionNum(null);
            }
            return Version.GetVersionNum(appInfo.Version);
        }

        public string GetAppDownloadUrl()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).DownloadUrl;
        }

        public string GetAppDownloadInfo()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).DownloadInfo;
        }
        /// <summary>
        /// Returns fixed text whatever the package is.
        /// </summary>
        public string GetAppServerList()
        {
            return "serverlist";
        }

        /// <summary>
        /// Reads ShowRate through StringUtils.ToInt and logs the package, the entry and the raw
        /// value first.
        /// </summary>
        public int GetAppAdRate()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            var info = GetAppByBundleID(packageName.Trim());
            Debug.Log(info);
            Debug.Log(info.ShowRate);
            return StringUtils.ToInt(info.ShowRate);
        }

        /// <summary>
        /// Same lookup as GetAppAdRate, but for TiliTime. The log label still reads GetAppAdRate in
        /// all four int getters, so in logs they differ only by the value printed after it.
        /// </summary>
        public int GetAppTiliTime()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            var info = GetAppByBundleID(packageName.Trim());
            Debug.Log(info);
            Debug.Log(info.TiliTime);
            return StringUtils.ToInt(info.TiliTime);
        }

        public int GetAppMaxTiliCount()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            var info = GetAppByBundleID(packageName.Trim());
            Debug.Log(info);
            Debug.Log(info.MaxTiLiCount);
            return StringUtils.ToInt(info.MaxTiLiCount);
        }

        public int GetAppRedTime()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppAdRate:packageName:" + packageName);
            var info = GetAppByBundleID(packageName.Trim());
            Debug.Log(info);
            Debug.Log(info.RedTime);
            return StringUtils.ToInt(info.RedTime);
        }


        public string GetAppDebugVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            Debug.Log("GetAppDebugVersion:packageName:" + packageName);

            return GetAppByBundleID(packageName.Trim()).DebugVersion.Trim();
        }

        public string GetAppNextVersion()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).NextVersion.Trim();
        }

        public string GetAppNextVersions()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).NextVersions.Trim();
        }

        /// <summary>
        /// With the default entry Turn is "false", so this returns false. Only the exact text "1",
        /// after trimming, turns it on.
        /// </summary>
        public bool GetAppIsTurn()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).Turn.Trim() == "1";
        }


        public bool GetAppIsIOSScore()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).IOSScore.Trim() == "1";
        }

        public bool GetAppIsQuick()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(packageName.Trim()).IsQuick.Trim() == "1";
        }

        /// <summary>
        /// Any trimmed value other than "0" forces an update, so both "1" and an empty string
        /// return true.
        /// </summary>
        public bool IsForceUpdate()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            var appInfo = GetAppByBundleID(packageName.Trim());
            if (appInfo == null)
            {
                return false;
            }
            return appInfo.ForceUpdate.Trim() != "0";
        }


        /// <summary>
        /// The local version counts as a next version if it equals NextVersion, or failing that if
        /// it appears anywhere inside NextVersions as a plain substring. For example, local "1.0.2"
        /// with NextVersion "1.0.1" and NextVersions "1.0.1,1.0.2" gives true. Both values are read
        /// through ConfigManager.AppInfoConfig rather than this instance.
        /// </summary>
        public bool IsNextVersion()
        {
            var localV = Version.GetAndroidAppVersion();
            var nv = ConfigManager.AppInfoConfig.GetAppNextVersion();
            var nvs = ConfigManager.AppInfoConfig.GetAppNextVersions();
            var isNextVersion = false;
            if (localV.Equals(nv))
            {
                isNextVersion = true;
            }
            else
            {
                if (nvs.Contains(localV))
                {
                    isNextVersion = true;
                }
            }
            LogManager.LogWarning("next version : " + nv + ", nexts : " + nvs + ", f : " + isNextVersion.ToString());
            return isNextVersion;
        }

        public bool IsAndroidNextVersion()
        {
            return IsNextVersion();
        }

        /// <summary>
        /// Static, so it needs no loaded data. It compares the untrimmed package name for exact
        /// equality against three fixed names.
        /// </summary>
        public static bool isLBWan()
        {
            string packageName = NativeCodeGlobalInterface.GetPackageName();
            if ("com.example.youcheng".Equals(packageName) || 
                "com.example.xuanzang".Equals(packageName) || 
                "com.example.lbw".Equals(packageName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An update goes through the browser for those three packages, or whenever the current
        /// entry's IsQuick is "1".
        /// </summary>
        public bool IsUpdateByBrowser()
        {
            return isLBWan() || GetAppIsQuick();
        }
    }
}
