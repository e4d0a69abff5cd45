using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 配置管理: 从Resources/Configs读取各个Json配置
    /// </summary>
    public class ConfigManager
    {
        public static AppInfoConfig AppInfoConfig { get; private set; }

        public ClientConfig ClientConfig { get; private set; }
        public ChannelConfig ChannelConfig { get; private set; }
        public GameConstantsConfig GameConstantsConfig { get; private set; }
        public IdiomConstantsConfig IdiomConstantsConfig { get; private set; }
        public ServerListConfig ServerListConfig { get; private set; }
        public UIConfig UIConfig { get; private set; }

        public void Load()
        {
            AppInfoConfig = Load<AppInfoConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "AppInfoConfig.json"));
            AppInfoConfig.Init();
            ClientConfig = Load<ClientConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ClientConfig.json"));
            ChannelConfig = Load<ChannelConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ChannelConfig.json"));
            GameConstantsConfig = Load<GameConstantsConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "GameConstantsConfig.json"));
            IdiomConstantsConfig = Load<IdiomConstantsConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "IdiomConstantsConfig.json"));
            ServerListConfig = Load<ServerListConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ServerListConfig.json"));
            UIConfig = Load<UIConfig>(PathUtils.UIConfigResourcePath);
        }

        private static T Load<T>(string resourcePath) where T : JsonData, new()
        {
            var asset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(resourcePath));
            if (asset == null)
            {
                LogManager.LogError("配置文件不存在: ", resourcePath);
                return new T();
            }
            LogManager.Log("Config loaded: ", resourcePath);
            return JsonUtility.FromJson<T>(asset.text);
        }
    }
}
