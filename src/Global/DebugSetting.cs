using com.bribevex.Common;
using UnityEngine;

/// <summary>
/// 调试设置: 开启时发布版也输出调试日志, 关闭时回到客户端配置
/// </summary>
public class DebugSetting : MonoBehaviour
{
    void OnEnable()
    {
        Singleton<LogManager>.Instance.DebugLogInReleaseBuild = true;
    }

    void OnDisable()
    {
        Singleton<LogManager>.Instance.DebugLogInReleaseBuild = ManagerMediator.ConfigManager.ClientConfig.DebugLogInReleaseBuild;
    }
}
