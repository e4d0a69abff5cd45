/*
 * Client-wide settings read from JSON, grouped into crash reporting and logging, social app IDs,
 * debug switches, server URLs, reference resolution, waits and timeouts for server replies, screen
 * blur parameters, and input intervals and swipe sensitivity. There is no logic here, only fields
 * read elsewhere.
 */
using System;
using com.bribevex.Context.Game.Ball;
using UnityEngine;


namespace com.bribevex.Common
{
    [System.Serializable]
    public class ClientConfig : JsonData
    {
        public string Channel;

        //是否开启Bugly调试模式，默认关闭.开启后，开发者可以收到Bugly初始化和上报的log信息，但发布新版本前需要关闭调试模式
        public bool BuglyDebugMode;

        //自动上报Log的等级
        public string AutoReportLogLevel;

        /// <summary>
        /// Separate Bugly app IDs per platform, alongside the debug mode and report level above.
        /// </summary>
        public string BuglyAppIDForAndroid;

        public string BuglyAppIDForIOS;

        public string Wechatappid;

        public string WechatappSecretst;

        //是否允许开启游戏调试
        public bool IsEnableDebug;

        //是否在正式包里显示log
        public bool DebugLogInReleaseBuild;

        //CDN的地址,用于更新和替换网页
        public string CDNServerBaseURL;

        /// <summary>
        /// AppInfoConfig also declares CDNServerBaseURL and DownloadServerBaseURL, so the same URLs
        /// can be set in either file.
        /// </summary>
        public string DownloadServerBaseURL;

        //退出登录后游戏包地址
        public string UploadServerBaseURL;
       

        //参考分辨率
        public Vector2 DatumResolution;

        //给UI显示等待服务器的UI时间，防止网络快速响应导致移动端UI闪屏
        public float ShowWaitServerUITime;
 
        public float LiuHaiScreenEdgeDistance;

        public float ShowWaitServerUITimeAfterCGLogin;

        //当等待服务器响应时间过长时，认为服务器已挂掉，断开连接
        public float WaitServerResponseTimeout;

        //是否显示屏幕模糊
        public bool ShowScreenBlur;

        //屏幕模糊降采样数
        public int ScreenBlurDownSampleNum;

        //屏幕模糊采集范围
        public float ScreenBlurSpreadSize;

        //屏幕模糊迭代数
        public int ScreenBlurIterations;

        //发送邮件最小间隔时间
        public float MinSendMessageInterval;

        //客户端点击最小间隔时间
        public float MinClickInterval;

        //点击滑动时间士兵度
        public float ClickSwipeTimeSensitivity;

        //点击滑动距离士兵度
        public float ClickSwipeDistanceSensitivity;
    }
}
