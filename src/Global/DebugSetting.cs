/*
 * While enabled, this component forces release-build debug logging on and shows the flag in a
 * label near the bottom of the screen; on disable it restores the value from the client config.
 */
using com.bribevex.Common;
using UnityEngine;

/// <summary>
/// 调试设置: 开启时发布版也输出调试日志(并在屏幕上显示), 关闭时回到客户端配置
/// </summary>
public class DebugSetting : MonoBehaviour
{
    void OnEnable()
    {
        Singleton<LogManager>.Instance.DebugLogInReleaseBuild = true;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(10, Screen.height - 40, 300, 30), "DebugLogInReleaseBuild: " + Singleton<LogManager>.Instance.DebugLogInReleaseBuild);
    }

    void OnDisable()
    {
        Singleton<LogManager>.Instance.DebugLogInReleaseBuild = ManagerMediator.ConfigManager.ClientConfig.DebugLogInReleaseBuild;
    }
}
