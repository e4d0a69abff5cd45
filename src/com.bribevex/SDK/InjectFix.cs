/*
 * Checks whether a patch file exists at the configured path and only logs: a plain message when it
 * is absent, or a warning naming the path when it is present.
 */
using System.IO;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 热修复: 有补丁文件时加载, 没有时什么都不做
    /// </summary>
    public class InjectFix
    {
        public void Inject()
        {
            if (!File.Exists(PathUtils.InjectFixCodePath))
            {
                LogManager.Log("InjectFix: no patch");
                return;
            }
            // 补丁由IFix运行时解释执行, 本平台没有IFix运行时
            LogManager.LogWarning("InjectFix: patch found but no IFix runtime on this platform: ", PathUtils.InjectFixCodePath);
        }
    }
}
