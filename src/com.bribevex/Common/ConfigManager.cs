/*
 * Load first reads the optional hot-update config file into a map from config name to JSON text,
 * then builds each config object. For each config, the update text wins over the packaged
 * Resources asset. If the asset is missing, an error is logged and a default-constructed object is
 * returned. AppInfoConfig is static and is initialized right after loading, before the other
 * configs.
 */
using System.Collections.Generic;
using System.IO;
using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 配置管理: 从Resources/Configs读取各个Json配置; 热更配置(PathUtils.UpdateConfigPath, "#配置名"行后接该配置的Json)优先
    /// </summary>
    public class ConfigManager
    {
        private readonly Dictionary<string, string> _updateConfigs = new Dictionary<string, string>();

        public static AppInfoConfig AppInfoConfig { get; private set; }

        public ClientConfig ClientConfig { get; private set; }
        public ChannelConfig ChannelConfig { get; private set; }
        public GameConstantsConfig GameConstantsConfig { get; private set; }
        public IdiomConstantsConfig IdiomConstantsConfig { get; private set; }
        public ServerListConfig ServerListConfig { get; private set; }
        public UIConfig UIConfig { get; private set; }

        public void Load()
        {
            if (File.Exists(PathUtils.UpdateConfigPath))
            {
                string name = null;
                foreach (var line in File.ReadAllLines(PathUtils.UpdateConfigPath))
                {
                    // A "#" line starts or resets a config, each following line is appended with a
                    // newline, and lines before any header are ignored. For example,
                    // "#ClientConfig" followed by "{" and "}" stores "{\n}\n" under ClientConfig.
                    if (line.StartsWith("#")) _updateConfigs[name = line.Substring(1).Trim()] = "";
                    else if (name != null) _updateConfigs[name] += line + "\n";
                }
            }
            AppInfoConfig = Load<AppInfoConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "AppInfoConfig.json"));
            AppInfoConfig.Init();
            ClientConfig = Load<ClientConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ClientConfig.json"));
            ChannelConfig = Load<ChannelConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ChannelConfig.json"));
            GameConstantsConfig = Load<GameConstantsConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "GameConstantsConfig.json"));
            IdiomConstantsConfig = Load<IdiomConstantsConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "IdiomConstantsConfig.json"));
            ServerListConfig = Load<ServerListConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ServerListConfig.json"));
            UIConfig = Load<UIConfig>(PathUtils.UIConfigResourcePath);
        }

        private T Load<T>(string resourcePath) where T : JsonData, new()
        {
            // The lookup uses the class name, so an update header must match the type name
            // exactly, as in "#GameConstantsConfig".
            if (_updateConfigs.TryGetValue(typeof(T).Name, out var json))
            {
                LogManager.Log("Config loaded: ", PathUtils.UpdateConfigPath, " ", typeof(T).Name);
                return JsonUtility.FromJson<T>(json);
            }
            // Resources.Load takes paths without an extension, so ".json" is stripped first.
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
