/*
 * Reports a fixed app version string and turns dotted version strings into integers that can be
 * compared.
 */
namespace com.bribevex.Common
{
    // 应用版本. 不得读取 PathUtils (PathUtils 的静态构造函数会调用这里)
    public static class Version
    {
        // 安装包的版本号 (Unity 的 bundleVersion)
        private const string AppVersion = "1.0.0";

        public static string GetAndroidAppVersion()
        {
            return AppVersion;
        }

        // "a.b.c" -> a*1000000 + b*1000 + c, 可直接比较大小; null 或空取当前应用版本; 非数字段按0计
        public static int GetVersionNum(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                version = AppVersion;
            }
            var parts = version.Trim().Split('.');
            int num = 0;
            for (int i = 0; i < 3; i++)
            {
                int part = 0;
                if (i < parts.Length)
                {
                    int.TryParse(parts[i], out part);
                }
                // Example: "1.2.30" gives ((0*1000+1)*1000+2)*1000+30 = 1002030; parts after the
                // third are ignored and absent parts count as 0, so "2" gives 2000000.
                num = num * 1000 + part;
            }
            return num;
        }
    }
}
