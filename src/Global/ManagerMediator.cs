/*
 * Exposes each global manager through a static property that is evaluated again on every access
 * instead of being cached. Most come from Singleton<T>.Instance, GameRecord comes from
 * UnitySDKManager, and DataManager and ConfigManager come through the CommonManager singleton.
 * Only the preload prefab pool is created once, in the static initializer, and kept.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;
using com.bribevex.SDK.UI;

/// <summary>
/// 管理器中介: 游戏各处取用全局管理器的唯一入口
/// </summary>
public static class ManagerMediator
{
    public static GameRecord GameRecord => UnitySDKManager.Instance.GameRecord;

    public static AudioManager AudioManager => Singleton<AudioManager>.Instance;

    public static TextDict TextDict => Singleton<TextDict>.Instance;

    public static SystemTimeManager SystemTimeManager => Singleton<SystemTimeManager>.Instance;

    public static CentreServerSystemTimeManager CentreServerSystemTimeManager => Singleton<CentreServerSystemTimeManager>.Instance;

    public static DataManager DataManager => Singleton<CommonManager>.Instance.DataManager;

    /// <summary>
    /// Chains through DataManager, so it resolves to whatever the CommonManager singleton holds at
    /// the moment of the call.
    /// </summary>
    public static ConfigManager ConfigManager => DataManager.ConfigManager;

    public static TaskQueueManager TaskQueueManager => Singleton<TaskQueueManager>.Instance;

    public static DailyRefreshTimeManager DailyRefreshTimeManager => Singleton<DailyRefreshTimeManager>.Instance;

    public static CentreServerDailyRefreshTimeManager CentreServerDailyRefreshTimeManager => Singleton<CentreServerDailyRefreshTimeManager>.Instance;

    public static GuidGenerator GuidGenerator => Singleton<GuidGenerator>.Instance;

    public static ScreenDevice ScreenDevice => Singleton<ScreenDevice>.Instance;

    public static ActorObjectManager ActorObjectManager => Singleton<ActorObjectManager>.Instance;

    public static UIDynamicEffectManager UIDynamicEffectManager => Singleton<UIDynamicEffectManager>.Instance;

    /// <summary>UI展示模型预加载用的预设池</summary>
    public static PrefabPoolManager UIModelPreloadedPrefabPoolManager { get; } = new PrefabPoolManager();
}
