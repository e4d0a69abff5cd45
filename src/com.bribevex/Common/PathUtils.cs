/*
 * Gathers the Unity client's disk locations and Resources-relative asset paths in one place, and
 * adds helpers to convert between path forms and to work on folders. Absolute locations are built
 * once in the static constructor from Unity's Application paths, and that constructor also creates
 * the archive folder on disk. Most resource paths are getters that join a folder constant with a
 * fixed relative name through CombinePath on every read. The conversion helpers move one file
 * between four forms: full disk paths, "Assets/..." asset paths, Resources-relative paths, and
 * archive paths under DownloadArchivePath. GetStreamingAssetsBundlePath uses the archive form to
 * prefer a downloaded copy over the bundled file. Several archive file paths are public mutable
 * statics, and SetServerList rewrites two of them at run time, while the directory helpers list,
 * copy, move and delete trees and log an error instead of throwing when a path is not a directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.IO;
using System.Linq;

namespace com.bribevex.Common
{
	/// <summary>
	/// 路径工具类
	/// </summary>
	public static class PathUtils
	{
        #region 常用文件夹路径
        //====================================================
        // 常用文件夹路径定义
        //====================================================

        /// <summary>
        /// 持久化存储路径
        /// </summary>
        public static readonly string PersistentDataPath;

        /// <summary>
        /// 临时文件夹路径
        /// </summary>
        public static readonly string TempPath;

        /// <summary>
        /// Absolute folder PersistentDataPath + "/GameRecord", assigned in the static constructor.
        /// Nothing in this class creates it on disk, so code that writes into it must create it
        /// first, for example with DirectoryCreate.
        /// </summary>
        public static readonly string GameRecordPath;

		/// <summary>
		/// Absolute folder PersistentDataPath + "/Share", set in the static constructor and, like
		/// GameRecordPath, not created here. ShareDocumentPath does not use this folder; it places
		/// its image directly in PersistentDataPath.
		/// </summary>
		public static readonly string SharePath;

        /// <summary>
        /// 资源文件夹名
        /// </summary>
        public const string AssetsName = "Assets";

        /// <summary>
        /// Resources文件夹名
        /// </summary>
        private const string ResourcesName = "Resources";

        /// <summary>
        /// StreamingAssets文件夹名
        /// </summary>
        private const string StreamingAssetsName = "StreamingAssets";

        /// <summary>
        /// 根目录路径
        /// </summary>
        public static string RootPath
        {
            get
            {
                // Walks up from Application.dataPath. When the full path contains the text "Shell"
                // anywhere it climbs two levels, otherwise one. With dataPath "/proj/Assets" the
                // result is "/proj/Assets/../", because CombinePath keeps ".." segments literally
                // and the operating system resolves them when the path is used. Contains is a
                // plain substring test, so any folder in the path whose name holds "Shell" selects
                // the two-level branch. The value is recomputed on every read.
                return AssetsPath.Contains("Shell") ? CombinePath(AssetsPath, "../../") : CombinePath(AssetsPath, "../");
            }
        }

        /// <summary>
        /// 资源文件夹路径
        /// </summary>
        public static readonly string AssetsPath;

        /// <summary>
        /// Streaming资源文件夹路径
        /// </summary>
        public static readonly string StreamingAssetsPath;

        /// <summary>
        /// Streaming资源文件夹的Android路径
        /// </summary>
        public static readonly string StreamingAssetsWWWPath;        
        
        /// <summary>
        /// Resources文件夹相对资源路径
        /// </summary>
        public const string ResourcesAssetPath = "Assets/Resources";

        /// <summary>
        /// Scenes文件夹相对资源路径
        /// </summary>
        public const string ScenesAssetPath = "Assets/Scenes";        

        /// <summary>
        /// Bytes资源文件夹名
        /// </summary>
        public const string BytesResourcePath = "Bytes";

        /// <summary>
        /// 配置资源文件夹名
        /// </summary>
        public const string ConfigsResourcePath = "Configs";

        /// <summary>
        /// 音频资源文件夹名
        /// </summary>
        public const string AudiosResourcePath = "Audios";

        /// <summary>
        /// 数据库资源文件夹名
        /// </summary>
        public const string DatabasesResourcePath = "Databases";

        /// <summary>
        /// 预设资源文件夹名
        /// </summary>
        public const string PrefabsResourcePath = "Prefabs";
        
        /// <summary>
        /// 灯效预设资源文件夹名
        /// </summary>
        public const string PrefabsLightsResourcePath = "Prefabs/Lights";

        /// <summary>
        /// 相机预设资源文件夹名
        /// </summary>
        public const string PrefabsCamerasResourcePath = "Prefabs/Cameras";

        /// <summary>
        /// 特效预设资源文件夹名
        /// </summary>
        public const string PrefabsEffectsResourcePath = "Prefabs/Effects";


        /// <summary>
        /// Besides naming the UI effect prefab folder, this is one of the two substrings
        /// IsUIPrefabPath searches for, so any path containing "Prefabs/UIEffects" counts as a UI
        /// prefab.
        /// </summary>
        public const string PrefabsUIEffectsResourcePath = "Prefabs/UIEffects";

        /// <summary>
        /// 场景预设资源文件夹名
        /// </summary>
        public const string PrefabsScenesResourcePath = "Prefabs/Scenes";

        /// <summary>
        /// Spelled out in full rather than combined from PrefabsScenesResourcePath, so renaming the
        /// "Prefabs/Scenes" folder means editing both constants.
        /// </summary>
        public const string PrefabsJiaoFeiResourcePath = "Prefabs/Scenes/JiaoFei";

        /// <summary>
        /// Resources-relative folder outside Prefabs/UIs and Prefabs/UIEffects, so IsUIPrefabPath
        /// returns false for any path built on it.
        /// </summary>
        public const string PrefabsRolesTankResourcePath = "Prefabs/Roles/Tank";

        /// <summary>
        /// UI预设资源文件夹名
        /// </summary>
        public const string PrefabsUIsResourcePath = "Prefabs/UIs";

        /// <summary>
        /// UI控件预设资源文件夹名
        /// </summary>
        public const string PrefabsUIsWidgetsResourcePath = "Prefabs/UIs/Widgets";

        /// <summary>
        /// UI图集资源文件夹名
        /// </summary>
        public const string UISpritesResourcePath = "UI/Atlases";

        /// <summary>
        /// UI皮肤资源文件夹名
        /// </summary>
        public const string UISkinsResourcePath = "UI/Skins";
        
        /// <summary>
        /// UI材质资源文件夹名
        /// </summary>
        public const string UIMaterialsResourcePath = "UI/Materials";
        
        /// <summary>
        /// UI图片资源文件夹名
        /// </summary>
        public const string UITexturesResourcePath = "UI/Textures";

        /// <summary>
        /// UI动画资源文件夹名
        /// </summary>
        public const string EffectUIAnimationsNonReferencesPath = "EffectsUI/Animations/NonReferences";

        /// <summary>
        /// 模型资源文件夹名
        /// </summary>
        public const string ModelsResourcePath = "Models";

        /// <summary>
        /// 特效图集资源文件夹名
        /// </summary>
        public const string EffectsTexturesResourcePath = "Effects/Textures";

        /// <summary>
        /// UI特效图集资源文件夹名
        /// </summary>
        public const string EffectsUIsTexturesResourcePath = "EffectsUI/Textures";

        /// <summary>
        /// 坦克基础贴图路径
        /// </summary>
        public const string TankTextureResourcePath = "Models/Roles/Tanks/Textures/Base";

        /// <summary>
        /// 坦克基础低质量贴图路径
        /// </summary>
        public const string TankLowTextureResourcePath = "Models/Roles/Tanks/Textures/Base_Low";

        /// <summary>
        /// 坦克融合贴图路径
        /// </summary>
        public const string TankBlendTextureResourcePath = "Models/Roles/Tanks/Textures/Blend";

        /// <summary>
        /// 坦克遮罩贴图路径
        /// </summary>
        public const string TankMaskTextureResourcePath = "Models/Roles/Tanks/Textures/Mask";

        /// <summary>
        /// 坦克死亡贴图路径
        /// </summary>
		public static string TankDeathTextureResourcePath
		{
			get
			{
				// Joins the mask texture folder with an extension-free file name, giving
				// "Models/Roles/Tanks/Textures/Mask/TankModel_DeathBlend". The asset therefore
				// sits in the Mask folder, not in the folder named by
				// TankBlendTextureResourcePath.
				return CombinePath (TankMaskTextureResourcePath, "TankModel_DeathBlend");
			}
		}

        /// <summary>
        /// 公开表资源文件路径
        /// </summary>
        public static readonly string PublicTableFileResourcePath;

        /// <summary>
        /// 客户端表资源文件路径
        /// </summary>
        public static readonly string ClientTableFileResourcePath;

        /// <summary>
        /// 语言表资源文件路径
        /// </summary>
        public static readonly string LanguageTableFileResourcePath;

        /// <summary>
        /// 所有配置资源文件路径
        /// </summary>
        public static readonly string AllConfigFileResourcePath;

        #endregion

        #region App，Idiom，ServerList，Affiche，Patch文件相关路径

        /// <summary>
        /// Absolute path ArchivePath + "/appinfo.json". The static constructor assigns it after
        /// DirectoryCreate has made ArchivePath, and writes it to the log once as its final step.
        /// </summary>
        public static readonly string AppInfoFilePath;
        /// <summary>  
        /// APP文件文件沙盒路径  
        /// </summary>  
        public static readonly string ArchivePath;
        
        /// <summary>
        /// 下载Archive路径
        /// </summary>
        public static readonly string DownloadArchivePath;

        /// <summary>
        /// 应用信息文件名  
        /// </summary>  
        public const string AppInfoName = "appinfo.json";

        /// <summary>  
        /// 版本文件名  
        /// </summary>
        public const string PatchVersionName = "patchversion.json";


        /// <summary>  
        /// 版本文件沙盒路径  
        /// </summary>
        public static string PatchVersionPath;

        /// <summary>  
        /// 公告文件名  
        /// </summary>
        public static string AfficheFileName = "affiche.json";
        /// <summary>
        /// A compile-time constant, unlike AfficheFileName just above, which is a mutable static.
        /// The static constructor joins it with ArchivePath to form AfficheAfterLoginFilePath.
        /// </summary>
        public const string AfficheAfterLoginFileName = "afficheAfterLogin.json";
        /// <summary>  
        /// 公告文件下载地址  
        /// </summary> 
        public static string AfficheFilePath;
        /// <summary>
        /// Readonly absolute path of the after-login notice file directly inside ArchivePath.
        /// Unlike AfficheFilePath, it cannot be reassigned once the static constructor has run.
        /// </summary>
        public static readonly string AfficheAfterLoginFilePath;

        /// <summary>  
        /// 服务器列表文件名  
        /// </summary>  
        public static string ServerListFileName = "serverlist.json";

        /// <summary>  
        /// 服务器列表文件下载地址  
        /// </summary>  
        public static string ServerListFilePath;

        /// <summary>
        /// Mutable file name. The static constructor places it under ArchivePath/&lt;version&gt;,
        /// where the version segment is whatever Version.GetAndroidAppVersion() returns. Changing
        /// this field later does not update UpdateTableDataPath, which is computed only once.
        /// </summary>
        public static string UpdateTableDataName = "updatetable.bytes";

        /// <summary>
        /// Absolute path ArchivePath/&lt;version&gt;/updatetable.bytes, built by a three-part
        /// CombinePath in the static constructor. Its folder is the same string as
        /// DownloadArchivePath, so the file lands beside the other per-version archive content.
        /// </summary>
        public static string UpdateTableDataPath;

        /// <summary>
        /// Read only when the static constructor builds UpdateConfigPath; assigning a new name
        /// afterwards has no effect on that path.
        /// </summary>
        public static string UpdateConfigName = "updateconfig.bytes";

        /// <summary>
        /// Absolute path ArchivePath/&lt;version&gt;/updateconfig.bytes. The field is public and
        /// not readonly, so any code can redirect it after the static constructor sets it.
        /// </summary>
        public static string UpdateConfigPath;

        /// <summary>
        /// Per-version file name used as the last CombinePath part of InjectFixCodePath. Only the
        /// ends of a part are normalised, so the inner dots pass through unchanged.
        /// </summary>
        public static string InjectFixCodeName = "assembly-csharp.patch.bytes";

        /// <summary>
        /// Absolute path ArchivePath/&lt;version&gt;/assembly-csharp.patch.bytes, fixed at static
        /// construction in the same way as the other per-version paths.
        /// </summary>
        public static string InjectFixCodePath;

        /// <summary>
        /// Joined directly under ArchivePath, not under the per-version folder, so IdiomFolderPath
        /// does not change when the version string changes.
        /// </summary>
        public static string IdiomFolderName = "idioms";

        /// <summary>
        /// Follows the same pattern as IdiomFolderName: the static constructor turns it into a
        /// sibling folder inside ArchivePath, and that folder is not created there.
        /// </summary>
        public static string IdiomExplainFolderName = "idiomsExplain";

        public static string IdiomDictionariesName = "idiomDictionaries";

        /// <summary>
        /// Placed directly under ArchivePath like the other idiom names, giving ArchivePath +
        /// "/xiulian". It is not a subfolder of the dictionaries folder.
        /// </summary>
        public static string IdiomXiuLianDictionariesName = "xiulian";

        public static string IdiomXiuLianName = "idiomsXiuLian";

        public static string IdiomPoemName = "poem";     
        
        /// <summary>
        /// Absolute folder ArchivePath/idioms, assigned once in the static constructor. Its
        /// existence is neither checked nor ensured, so callers should test it with IsDirectory or
        /// create it with DirectoryCreate before writing.
        /// </summary>
        public static string IdiomFolderPath;

        public static string IdiomExplainFolderPath;

        public static string IdiomDictionariesFolderPath;

        /// <summary>
        /// Absolute ArchivePath/xiulian. Reassigning IdiomXiuLianDictionariesName later does not
        /// refresh this field.
        /// </summary>
        public static string IdiomXiuLianDictionariesFolderPath;

        public static string IdiomXiuLianFolderPath;

        public static string IdiomPoemFolderPath;

        /// <summary>
        /// Composite-format template with a single {0} slot. A caller must substitute a value, for
        /// example with string.Format, before use; this class never passes it through CombinePath.
        /// </summary>
        public static string IdiomCDNFilePath = "https://cdn.idiomcontent.example/yttx/kxsmallgame/hefei/question/mission/chengyu{0}.json";

        public static string IdiomExplainCDNFilePath = "https://cdn.idiomcontent.example/yttx/kxsmallgame/hefei/question/idiomsExplain/idiomExplain{0}.json";

        /// <summary>
        /// Another single-{0} template. The idiom templates differ only in folder and file stem, so
        /// keep exactly one {0} when editing, or formatting with one argument will throw.
        /// </summary>
        public static string IdiomTiaoZhanCDNFilePath = "https://cdn.idiomcontent.example/yttx/kxsmallgame/chengyu/idiomsTiaoZhan/chengyu{0}.json";

        public static string IdiomTiaoZhanExplainCDNFilePath = "https://cdn.idiomcontent.example/yttx/kxsmallgame/chengyu/idiomsTiaoZhanExplain/idiomExplain{0}.json";

        public static string IdiomXiuLianCDNFilePath = "https://cdn.idiomcontent.example/yttx/kxsmallgame/chengyu/idiomsXiuLian/idiomXiuLian{0}.json";

		#endregion
		
		/// <summary>
		/// A string literal rather than a CombinePath result. It points into the same Bytes folder
		/// as the table paths the static constructor builds, but it is fixed at compile time.
		/// </summary>
		public const string ShellAllTableFileResourcePath = "Bytes/ShellAllTableData.bytes";
		
		/// <summary>
		/// Resources-relative companion of AllConfigFileResourcePath; both name files in the Bytes
		/// folder.
		/// </summary>
		public const string ShellAllConfigFileResourcePath = "Bytes/ShellAllConfigData.bytes";

        /// <summary>
        /// UI画布Prefab路径
        /// </summary>
        public const string UICanvasResourcePath = "Prefabs/UIs/UICanvas.prefab";

        /// <summary>
        /// 配置UI相关配置文件夹路径
        /// </summary>
        public static string UIConfigsResourcePath
        {
            get
            {
                // Recomputed on every read. CombinePath("Configs", "UIs") gives "Configs/UIs" with
                // no trailing slash, because the last part is never suffixed. UIConfigResourcePath
                // and UIDynamicEffectConfigResourcePath both build on this value.
                return PathUtils.CombinePath(ConfigsResourcePath, "UIs");
            }
        }

        /// <summary>
        /// 配置SceneUI相关配置文件夹路径
        /// </summary>
        public static string SceneConfigsResourcePath
        {
            get
            {
                // Gives "Configs/Scenes"; GlobalSceneConfigResourcePath appends its file name to
                // this result.
                return PathUtils.CombinePath(ConfigsResourcePath, "Scenes");
            }
        }

        /// <summary>
        /// 副本关卡数据配置文件夹路径
        /// </summary>
        public static string FuBenConfigsResourcePath
        {
            get
            {
                // Gives "Configs/FuBen". As a folder path it has no extension and no trailing
                // separator, so CombinePath adds the slash when a file name is appended.
                return PathUtils.CombinePath(ConfigsResourcePath, "FuBen");
            }
        }        

        public static string BeginnerGuideFirstBattleRecordResourcePath
        {
            get
            {
                // Resolves to "Bytes/BeginnerGuideFirstBattleRecord.bytes", relative to Resources.
                // The ".bytes" extension stays in the string, so a caller that needs
                // extension-free names must strip it, for example with GetPathWithoutExtension.
                return PathUtils.CombinePath(BytesResourcePath, "BeginnerGuideFirstBattleRecord.bytes");
            }
        }

        public static string BeginnerGuideBattleSecondRecordResourcePath
        {
            get
            {
                // Returns "Bytes/BeginnerGuideSecondBattleRecord.bytes"; the word order in the
                // file name differs from the property name, so search by the file name when
                // tracing where the asset is used.
                return PathUtils.CombinePath(BytesResourcePath, "BeginnerGuideSecondBattleRecord.bytes");
            }
        }

        

        public static string ZJMonsterBattleRecordResourcePath
        {
            get
            {
                // Resolves to "Bytes/ZJMonsterBattleRecord.bytes", a Resources-relative record
                // kept in the same Bytes folder as the beginner guide records.
                return PathUtils.CombinePath(BytesResourcePath, "ZJMonsterBattleRecord.bytes");
            }
        }

        public static string ZhenYingJunTunBattleRecordResourcePath
        {
            get
            {
                // Resolves to "Bytes/ZhenYingJunTuanBattleRecord.bytes", with the extension kept.
                return PathUtils.CombinePath(BytesResourcePath, "ZhenYingJunTunBattleRecord.bytes");
            }
        }

        /// <summary>
        /// UI相关配置文件路径
        /// </summary>
        public static string UIConfigResourcePath
        {
            get
            {
                // Chains two getters: UIConfigsResourcePath yields "Configs/UIs", then CombinePath
                // adds a separator and the file name, giving "Configs/UIs/UIConfig.json".
                return PathUtils.CombinePath(UIConfigsResourcePath, "UIConfig.json");
            }
        }

        /// <summary>
        /// UI动态效果相关配置文件路径
        /// </summary>
        public static string UIDynamicEffectConfigResourcePath
        {
            get
            {
                // CombinePath only normalises the ends of each part, so the inner slash in
                // "UIEffect/UIDynamicEffectConfig.json" passes through as is, giving
                // "Configs/UIs/UIEffect/UIDynamicEffectConfig.json".
                return PathUtils.CombinePath(UIConfigsResourcePath, "UIEffect/UIDynamicEffectConfig.json");
            }
        }

        /// <summary>
        /// 全局场景预设资源路径
        /// </summary>
        public static string GlobalSceneConfigResourcePath
        {
            get
            {
                // Resolves through SceneConfigsResourcePath to "Configs/Scenes/GlobalScene.json".
                return PathUtils.CombinePath(SceneConfigsResourcePath, "GlobalScene.json");
            }
        }

		/// <summary>
		/// 分享图片路径
		/// </summary>
		public static string ShareResourcePath
		{
			get
			{
                // Resources-relative "Bytes/ShareImage.bytes", the bundled image. Contrast
                // ShareDocumentPath, an absolute file in persistent storage.
                return PathUtils.CombinePath(BytesResourcePath, "ShareImage.bytes");
			}
		}

		public static string ShareDocumentPath
		{
			get
			{
				// Absolute path PersistentDataPath + "/ShareImage.jpg". It sits directly in
				// persistent storage, not in the folder named by SharePath, so code that writes
				// the image and code that reads it must both use this property.
				return PathUtils.CombinePath (PersistentDataPath, "ShareImage.jpg");
			}
		}
        /// <summary>
        /// 全屏UI预设资源路径
        /// </summary>
        public static string FullScreenUIViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Widgets/UIView/FullScreenUIView.prefab". Because it
                // contains "Prefabs/UIs", IsUIPrefabPath reports it as a UI prefab.
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "UIView/FullScreenUIView.prefab");
            }
        }

        /// <summary>
        /// 弹出UI预设资源路径
        /// </summary>
        public static string PopUpUIViewResourcePath
        {
            get
            {
                // Sibling of FullScreenUIViewResourcePath in the same UIView folder, giving
                // "Prefabs/UIs/Widgets/UIView/PopUpUIView.prefab".
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "UIView/PopUpUIView.prefab");
            }
        }        

        /// <summary>
        /// 内建控件,带链接文本控件
        /// </summary>
        public static string LinkImageTextResourcePath
        {
            get
            {
                // Each BuiltIn widget getter in this block has the form
                // PrefabsUIsWidgetsResourcePath + "/BuiltIn/<Name>.prefab", with the extension
                // included; this one yields ".../BuiltIn/LinkImageText.prefab".
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/LinkImageText.prefab");
            }
        }

        /// <summary>
        /// 内建控件,带字库图片文本控件
        /// </summary>
        public static string BmpFontTextResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/BmpFontText.prefab");
            }
        }

        /// <summary>
        /// 内建控件，带渐变的文本
        /// </summary>
        public static string GradientTextResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/GradientText.prefab");
            }
        }        

        /// <summary>
        /// 内建控件，下拉滑动列表控件
        /// </summary>
        public static string ScrollViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/Widgets/BuiltIn/ScrollView.prefab". SmartScrollView and
                // MultiSmartScrollView are separate prefabs in the same folder.
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ScrollView.prefab");
            }
        }

        /// <summary>
        /// 内建控件，智能下拉滑动列表控件
        /// </summary>
        public static string SmartScrollViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/SmartScrollView.prefab");
            }
        }

        /// <summary>
        /// 内建控件，多个智能下拉滑动列表控件
        /// </summary>
        public static string MultiSmartScrollViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiSmartScrollView.prefab");
            }
        }

        /// <summary>
        /// 内建控件，文本图片切换控件
        /// </summary>
        public static string TextSliderResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/TextSlider.prefab");
            }
        }       

        /// <summary>
        /// UI动画-战斗文本播放
        /// </summary>
        public static string EffectUIAnimationsCombetTextsPath
        {
            get
            {
                // Folder path "EffectsUI/Animations/NonReferences/CombetTexts". It lies outside
                // Prefabs, so IsUIPrefabPath returns false for it.
                return PathUtils.CombinePath(EffectUIAnimationsNonReferencesPath, "CombetTexts");
            }
        }

        /// <summary>
        /// UI动画-坦克抽卡动画Controller名字
        /// </summary>
        public static string EffectUITankChouKaAnimationsResourcePath
        {
            get
            {
                // Points at an animator controller asset, extension included:
                // "EffectsUI/Animations/NonReferences/UITank_ChouKa_XiYou_Move.controller". It is
                // not a prefab.
                return PathUtils.CombinePath(EffectUIAnimationsNonReferencesPath, "UITank_ChouKa_XiYou_Move.controller");
            }
        }

        /// <summary>
        /// UI动画-坦克抽卡展示动画Controller名字
        /// </summary>
        public static string EffectUITankDrawShowAnimationsResourcePath
        {
            get
            {
                // Another controller in the NonReferences folder; CombinePath adds the single
                // separator between that folder and the file name.
                return PathUtils.CombinePath(EffectUIAnimationsNonReferencesPath, "TankDrawShowUIView_1.controller");
            }
        }

        /// <summary>
        /// 内建控件，文本图片多个切换控件
        /// </summary>
        public static string MultiTextSliderResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiTextSlider.prefab");
            }
        }

        /// <summary>
        /// 内建控件，Toggle组
        /// </summary>
        public static string ToggleGroupResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Widgets/BuiltIn/ToggleGroup.prefab";
                // ToggleSmartScrollView below is a different prefab in the same folder.
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleGroup.prefab");
            }
        }

        /// <summary>
        /// 内建控件，Toggle智能滑动组
        /// </summary>
        public static string ToggleSmartScrollViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleSmartScrollView.prefab");
            }
        }

        /// <summary>
        /// 内建控件，图文混排容器
        /// </summary>
        public static string UIContentResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/UIContent.prefab");
            }
        }        
        
        #region Function控件

        #region 数量选择器Controller

        /// <summary>
        /// 数量选择器Controller预设资源路径
        /// </summary>
        public static string CountSelectorResourcePath
        {
            get
            {
                // Function widgets live under "Prefabs/UIs/Widgets/Function/"; this one resolves
                // to ".../Function/CountSelector.prefab".
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/CountSelector.prefab");
            }
        }

        #endregion

        #region 宝箱进度Controller

        /// <summary>
        /// 宝箱进度Controller预设资源路径
        /// </summary>
        public static string BoxProgressResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/BoxProgress.prefab");
            }
        }

        #endregion

        #region 物品Icon控件

        public static string MatterIconViewResourcePath
        {
            get
            {
                // Item icon widget "Prefabs/UIs/Widgets/Function/MatterIconView.prefab"; the
                // MaxOverLap variant below is a separate prefab next to it.
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/MatterIconView.prefab");
            }
        }

        public static string MaxOverLapMatterIconViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/MaxOverLapMatterIconView.prefab");
            }
        }

        #endregion

        #region 菜单控件

        /// <summary>
        /// 菜单控件Controller预设资源路径
        /// </summary>
        public static string MenuResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/Menu.prefab");
            }
        }

        #endregion

        #region 玩家头像控件

        /// <summary>
        /// 玩家头像控件Controller预设资源路径
        /// </summary>
        public static string PlayerHeadResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/PlayerHeadView.prefab");
            }
        }

        #endregion

        #region 气泡控件

        /// <summary>
        /// 气泡控件Controller预设资源路径
        /// </summary>
        public static string QiPaoResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsWidgetsResourcePath, "Function/QiPao.prefab");
            }
        }

        #endregion

        #region Camera相关
        /// <summary>
        /// 镜头特效
        /// </summary>
        public static string CameraMaskResourcePath
        {
            get
            {
                // Built on PrefabsCamerasResourcePath, giving
                // "Prefabs/Cameras/Other/CameraMask_Skill.prefab". It contains neither UI
                // substring, so IsUIPrefabPath is false for it.
                return PathUtils.CombinePath(PrefabsCamerasResourcePath, "Other/CameraMask_Skill.prefab");
            }
        }

        #endregion

        #region UI3D相关

        /// <summary>
        /// UI灯光
        /// </summary>
        public static string UI3DLightResourcePath
        {
            get
            {
                // Gives "Prefabs/Lights/UI3DLight" with no extension. IsUIPrefabPath is false for
                // it because it sits outside Prefabs/UIs and Prefabs/UIEffects.
                return PathUtils.CombinePath(PrefabsLightsResourcePath, "UI3DLight");
            }
        }
        
        /// <summary>
        /// UI灰色材质
        /// </summary>
        public static string UIGreyMaterialResourcePath
        {
            get
            {
                // Material asset "UI/Materials/UIGrey.mat", relative to Resources, with the
                // extension kept.
                return PathUtils.CombinePath(UIMaterialsResourcePath, "UIGrey.mat");
            }
        }

        /// <summary>
        /// UI3D渲染贴图
        /// </summary>
        public static string UI3DActorRenderTextureResourcePath
        {
            get
            {
                // Render texture "UI/Textures/UI3DActor.renderTexture". The movie render texture
                // below shares the same UITexturesResourcePath folder.
                return PathUtils.CombinePath(UITexturesResourcePath, "UI3DActor.renderTexture");
            }
        }

        /// <summary>
        /// UI影片渲染贴图
        /// </summary>
        public static string UIMovieRenderTextureResourcePath
        {
            get
            {
                return PathUtils.CombinePath(UITexturesResourcePath, "Movie.renderTexture");
            }
        }

        /// <summary>
        /// 主城界面背景
        /// </summary>
        public static string HallBackgroundResourcePath
        {
            get
            {
                // Scene prefab "Prefabs/Scenes/ZhuCheng/HallRender_Back", without extension;
                // IsUIPrefabPath returns false for it.
                return PathUtils.CombinePath(PrefabsScenesResourcePath, "ZhuCheng/HallRender_Back");
            }
        }

        /// <summary>
        /// 判断资源类型是否为UI Prefab
        /// </summary>
        /// <param name="resourcePath"></param>
        /// <returns></returns>
        public static bool IsUIPrefabPath(string resourcePath)
        {
            // Null or empty input returns false before Contains runs, so no exception is thrown.
            // Otherwise this is a substring test anywhere in the string: "Prefabs/UIs/Mail/X" and
            // "Assets/Resources/Prefabs/UIEffects/Y" are both true, "Prefabs/Effects/Z" is false.
            // "Prefabs/UIs" is not a prefix of "Prefabs/UIEffects", so both needles are needed to
            // cover the two folders. Full disk paths are accepted as well, because the test
            // ignores what precedes the match.
            return !String.IsNullOrEmpty(resourcePath) &&
                (resourcePath.Contains(PrefabsUIsResourcePath) || resourcePath.Contains(PrefabsUIEffectsResourcePath));
        }

        #endregion        

        #endregion

        #region 主菜单界面
        /// <summary>
        /// 邮件主界面
        /// </summary>
        public static string MailMainElementResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Mail/MailMainElementView.prefab". From here on, the
                // screen element getters join PrefabsUIsResourcePath with "<Feature>/<ViewName>";
                // some carry the .prefab extension and many do not.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Mail/MailMainElementView.prefab");
            }
        }

        /// <summary>
        /// 私聊界面
        /// </summary>
        public static string ChatPrivateElementViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/Chat/ChatPrivateElementView", without an extension, unlike
                // the mail view just above.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Chat/ChatPrivateElementView");
            }
        }

        /// <summary>
        /// 商店购买详细
        /// </summary>
        public static string ShopDetailsElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Shop/ShopDetailsElementView");
            }
        }

        /// <summary>
        /// 战地顾问商店
        /// </summary>
        public static string BattleFieldAdviserShopDetailsElementViewResourcePath
        {
            get
            {
                // Resolves to
                // "Prefabs/UIs/BattlefieldAdviser/BattlefieldAdviserShopToggleElementView". The
                // folder is BattlefieldAdviser, not Shop, even though it sits among the shop
                // getters.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BattlefieldAdviser/BattlefieldAdviserShopToggleElementView");
            }
        }

        /// <summary>
        /// 商店主界面
        /// </summary>
        public static string ShopMainElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Shop/ShopMainElementView");
            }
        }

        /// <summary>
        /// 实战演习扫荡
        /// </summary>
        public static string ShiZhanYanXiSaoDangElementVeiwResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/ShiZhanYanXi/ShiZhanYanXiSaoDangElementVeiw"; the
                // returned string must match the asset name exactly.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiSaoDangElementVeiw");
            }
        }

        /// <summary>
        /// 实战演习掉落物品
        /// </summary>
        public static string ShiZhanYanXiDropElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiDropElementView");
            }
        }
        /// <summary>
        /// 实战演习关卡背景
        /// </summary>
        public static string ShiZhanYanXiStageBGResourcePath
        {
            get
            {
                // Same ShiZhanYanXi folder as the two getters above; the result
                // "Prefabs/UIs/ShiZhanYanXi/ShiZhanYanXiStageBG" has no extension.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiStageBG");
            }
        }

        /// <summary>
        /// 新人任务-成就单条
        /// </summary>
        public static string RenWuChengJiuChengJiuElementViewSingleResourcePath
        {
            get
            {
                // The single achievement entry and the single task entry below share the
                // RenWuChengJiu folder, giving
                // "Prefabs/UIs/RenWuChengJiu/RenWuChengJiuChengJiuElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuChengJiuElementView");
            }
        }

        /// <summary>
        /// 新人任务-任务单条
        /// </summary>
        public static string RenWuChengJiuRenWuElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuRenWuElementView");
            }
        }

        #endregion

        #region Activity相关

        /// <summary>
        /// 活动-等级礼包
        /// </summary>
        public static string ActivityDengJiLiBaoElementViewResourcePath
        {
            get
            {
                // Activity getters resolve under "Prefabs/UIs/Activity/"; this one gives
                // ".../Activity/ActivityDengJiLiBaoElementView", without an extension.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDengJiLiBaoElementView");
            }
        }

        /// <summary>
        /// 活动-分享有礼
        /// </summary>
        public static string ActivityFenXiangYouLiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityFenXiangYouLiElementView");
            }
        }

        /// <summary>
        /// 活动-单充豪礼
        /// </summary>
        public static string ActivityDanChongElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDanChongElementView");
            }
        }     
        
        /// <summary>
        /// 活动-登陆充值
        /// </summary>
        public static string ActivityLoginChongZhiElementViewResourcePath
        {
            get
            {
                // One folder deeper than its neighbours:
                // "Prefabs/UIs/Activity/LoginChongZhi/ActivityLoginChongZhiElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/LoginChongZhi/ActivityLoginChongZhiElementView");
            }
        }

        /// <summary>
        /// 活动-轮盘排名
        /// </summary>
        public static string ActivityLunPanRankElementViewResourcePath
        {
            get
            {
                // Stored in the TuanGouTuanXiao subfolder, together with
                // ActivityTuanGouDaLaoElementViewResourcePath.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityLunPanRankElementView");
            }
        }

        /// <summary>
        /// 活动-团购大佬
        /// </summary>
        public static string ActivityTuanGouDaLaoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityTuanGouDaLaoElementView");
            }
        }

        /// <summary>
        /// 活动-中秋-购买面板
        /// </summary>
        public static string ActivityZhongQiuBuyElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuBuyElementView");
            }
        }

        /// <summary>
        /// 活动-中秋
        /// </summary>
        public static string ActivityZhongQiuElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuElementView");
            }
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        public static string ActivityJiFenDuiHuanViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityJiFenDuiHuanElementView");
            }
        }        

        /// <summary>
        /// 活动-限时折扣
        /// </summary>
        public static string ActivityXianShiZheKouViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityXianShiZheKouElementView");
            }
        }

        /// <summary>
        /// 活动-连充好礼
        /// </summary>
        public static string ActivityLianChongElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityLianChongHaoLiElementView");
            }
        }

        /// <summary>
        /// 活动-空投战
        /// </summary>
        public static string AirdropWarElementViewResourcePath
        {
            get
            {
                // Lives in its own AirdropWar folder, not in Activity:
                // "Prefabs/UIs/AirdropWar/AirdropWarMissionElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarMissionElementView");
            }
        }

        /// <summary>
        /// 活动-空投战宝箱
        /// </summary>
        public static string AirdropWarBoxElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarBoxMissionElementView");
            }
        }
        /// <summary>
        /// 活动-幸运女神
        /// </summary>
        public static string XingYuNvShenElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Activity/XingYunNvShenPopItemElementView"; the loader
                // receives this exact stem, whatever the property is called.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/XingYunNvShenPopItemElementView");
            }
        }

        /// <summary>
        /// 活动-首充豪礼
        /// </summary>
        public static string ActivityShouChongElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityShouChongElementView");
            }
        }
        /// <summary>
        /// 活动-限时神装-积分榜
        /// </summary>
        public static string ActivityShenZhuangRankElementViewResourcePath
        {
            get
            {
                // Nested in XianShiShenZhuang:
                // "Prefabs/UIs/Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView". The
                // rank reward view below shares the same subfolder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView");
            }
        }

        /// <summary>
        /// 活动-限时神装-积分榜奖励
        /// </summary>
        public static string ActivityShenZhuangRankRewardElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangRankRewardElementView");
            }
        }

        public static string JiFenRewardElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/JiFenRewardElementView");
            }
        }

        /// <summary>
        /// 活动-福利放送
        /// </summary>
        public static string FuLiFangSongElemenViewResourcePath
        {
            get
            {
                // Keeps the .prefab extension, unlike most Activity getters around it.
                // GetPrefabPathFromResourcePath strips extensions, so both forms reduce to the
                // same prefab-relative name.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/FuLiFangSongElementView.prefab");
            }
        }

        /// <summary>
        /// 超值五金
        /// </summary>
        public static string ActivitySuperFiveGoldElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivitySuperFiveGoldElementView");
            }
        }

        /// <summary>
        /// 招募坦克
        /// </summary>
        public static string ActivityZhaoMuTankeElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhaoMuTankeElementView");
            }
        }

        /// <summary>
        /// 全民福利
        /// </summary>
        public static string ActivityQuanMingFuLiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/QuanMingFuLiElementView");
            }
        }
        
        /// <summary>
        /// 成长基金
        /// </summary>
        public static string ActivityChengZhangJiJinElementViewResourcePath
        {
            get
            {
                // Returns "Prefabs/UIs/Activity/ChengZhangJiJiniElementView", with the stem
                // exactly as it must appear in the asset tree.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ChengZhangJiJiniElementView");
            }
        }

        /// <summary>
        /// 开服竞赛
        /// </summary>
        public static string ActivityKaiFuJingSaiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiElementView");
            }
        }

        public static string ActivityKaiFuJingSaiRankingListElementViewResourcePath
        {
            get
            {
                // Shares the KaiFuJingSai subfolder with the getter above, giving
                // "Prefabs/UIs/Activity/KaiFuJingSai/ActivityKaiFuJingSaiRankingListElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiRankingListElementView");
            }
        }

        /// <summary>
        /// 限时兑换
        /// </summary>
        public static string ActivityXianShiZhuanHuanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/XianShiZhuanHuanElementView");
            }
        }

        /// <summary>
        /// VIP每天赠送文字展示
        /// </summary>
        public static string VIPTextElementViewResourcePath
        {
            get
            {
                // Lives under Human, not Activity: "Prefabs/UIs/Human/VIPTextElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Human/VIPTextElementView");
            }
        }
        
        /// <summary>
        /// 活动-VIP每日福利
        /// </summary>
        public static string ActivityVIPFuLiEveryDayElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiEveryDayElementView");
            }
        }
        
        /// <summary>
        /// 活动-VIP每周福利
        /// </summary>
        public static string ActivityVIPFuLiWeeklyElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiWeeklyElementView");
            }
        }
        
        /// <summary>
        /// 活动-签到
        /// </summary>
        public static string ActivityQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityQianDaoElementPanelElementView");
            }
        }
        
        /// <summary>
        /// 活动-豪华签到
        /// </summary>
        public static string ActivityHaoHuaQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityHaoHuaQianDaoElementPanelElementView");
            }
        } 
        
        /// <summary>
        /// 活动-军备竞赛-单个条目
        /// </summary>
        public static string ActivityJunBeiJingSaiElementViewSingleResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Activity/AtvciityJunBeiJingSaiElementView"; the stem is
                // loaded exactly as written.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/AtvciityJunBeiJingSaiElementView");
            }
        }
        
        /// <summary>
        /// 活动-主菜单切换按钮条目
        /// </summary>
        public static string ActivityToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityToggleElementView");
            }
        }
        #endregion
        
        #region Chat 聊天
        /// <summary>
        /// 聊天-聊天表情-表情图片
        /// </summary>
        public static string ChatEmojiContentElementViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/Chat/ChatEmoji/EmojiImage", two folders deep and without an
                // extension.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Chat/ChatEmoji/EmojiImage");
            }
        }
        
        /// <summary>
        /// 聊天-聊天内容
        /// </summary>
        public static string ChatContentElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Chat/ChatElementView");
            }
        }
        #endregion
        
        #region 乘员技能

        /// <summary>
        /// 乘员技能图标
        /// </summary>
        public static string ChengYuanSkillIconResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/ChengYuan/ChengYuanSkillIcon.prefab", with the
                // extension included.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanSkillIcon.prefab");
            }
        }

        /// <summary>
        /// 乘员招募Bag
        /// </summary>
        public static string ChengYuanZhaoMuBagViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ChengYuanZhaoMu/ChengYuanInZhaoMuBagElementView.prefab");
            }
        }

        #endregion

        #region Combat 战斗

        /// <summary>
        /// 战场-技能立绘
        /// </summary>
        public static string CombatSkillLiHuiPath
        {
            get
            {
                // Although it serves combat, it sits under Prefabs/UIs
                // ("Prefabs/UIs/Combat/Battle/CombatSkillLiHui"), so IsUIPrefabPath is true for
                // it.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Combat/Battle/CombatSkillLiHui");
            }
        }
        #endregion

        #region Common通用界面
        /// <summary>
        /// 通用-货币概览
        /// </summary>
        public static string UICurrencyTiaoViewResourcePath
        {
            get
            {
                // The currency overview and the single currency item below share the CurrencyTiao
                // folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/UICurrencyTiaoElementView");
            }
        } 
        
        /// <summary>
        /// 通用-货币条目
        /// </summary>
        public static string CurrencyItemViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/CurrencyItemElementView");
            }
        }

        /// <summary>
        /// 副本日常任务界面条目
        /// </summary>
        public static string DailyMissionElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/FuBen/Daily/DailyMisssionElementView". The stage and
                // QunYing level views in this region share the FuBen/Daily folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyMisssionElementView");
            }
        }

        /// <summary>
        /// 群英战地关卡
        /// </summary>
        public static string QunYingLevelElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/QunYingLevelElementView");
            }
        }

        /// <summary>
        /// 副本隘口条目
        /// </summary>
        public static string DailyStageElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyStageElementView");
            }
        }
        #endregion

        #region DrawCard 抽卡界面
        /// <summary>
        /// 抽卡界面热门坦克抽卡界面宝箱
        /// </summary>
        public static string HotRedDragCardBoxElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/DrawCard/HotRedDrawCardBoxElementView.prefab", with the
                // extension kept.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "DrawCard/HotRedDrawCardBoxElementView.prefab");
            }
        }

        /// <summary>
        /// 中秋活动-宝箱
        /// </summary>
        public static string ZhongQiuBoxElementViewResourcePath
        {
            get
            {
                // Grouped with draw-card views but stored under Activity:
                // "Prefabs/UIs/Activity/ZhongQiuBoxElementView.prefab".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ZhongQiuBoxElementView.prefab");
            }
        }

        /// <summary>
        /// 积分转盘-宝箱
        /// </summary>
        public static string JiFenZhuanPanBoxElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/JiFenZhuanPanBoxElementView.prefab");
            }
        }
        #endregion

        #region Equip 装备界面
        /// <summary>
        /// 通用-当前属性和升级属性展示
        /// </summary>
        public static string EquipCurrentAndPrePropResourcePath
        {
            get
            {
                // One of three getters sharing the current-and-upgraded property layout, each in
                // its own feature folder (Equip here, then ChengYuan and TeJi).
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentAndPrePropElementView");
            }
        }
        #endregion

        #region 乘员 当前属性和升级属性界面
        /// <summary>
        /// 通用-当前属性和升级属性展示
        /// </summary>
        public static string ChengYuanCurrentAndPrePropResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanCurrentAndPrePropElementView");
            }
        }
        #endregion

        #region TeJi 特机界面
        /// <summary>
        /// 通用-当前属性和升级属性展示
        /// </summary>
        public static string TeJiCurrentAndPrePropResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentAndPrePropElementView");
            }
        }
        #endregion

        #region 装备属性界面
        public static string EquipCurrentPropResourcePath
        {
            get
            {
                // Single-state property view in the Equip folder, the counterpart of the
                // current-and-upgraded view above.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentPropElementView");
            }
        }
        #endregion

        #region 特技属性界面
        public static string TeJiCurrentPropElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentPropElementView");
            }
        }
        #endregion

        #region 特技详情属性界面

        public static string TeJiCurrentDescViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/TeJi/TeJiCurrentDescView". The name does not end in
                // ElementView, but the path is built the same way.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentDescView");
            }
        }
        #endregion

        #region 副本界面
        public static string FuBenMissionBoxElementView
        {
            get
            {
                // The property name lacks the ResourcePath suffix, yet it returns the same kind of
                // Resources-relative path: "Prefabs/UIs/FuBen/Mission/FuBenMissionBoxElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionBoxElementView");
            }
        }
        /// <summary>
        /// 副本界面条目
        /// </summary>
        public static string FuBenMissionContentElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionElementView");
            }
        }

        /// <summary>
        /// 副本界面单个背景条目
        /// </summary>
        public static string FuBenMissionPerBackgroundElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionPerBackgroundElementView");
            }
        }        

        public static string FuBenSaoDangElementVeiwResourcePath
        {
            get
            {
                // Sweep views sit in FuBen/SaoDang and stage views in FuBen/Stage; each getter
                // returns its full path without an extension.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangElementVeiw");
            }
        }
        public static string FuBenSaoDangDropElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangDropElementView");
            }
        }
        public static string FuBenStageContentElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FuBen/Stage/FuBenStageElementView");
            }
        }
        #endregion

        #region 好友界面
        /// <summary>
        /// 好友条目
        /// </summary>
        public static string FriendElementViewResourcePath
        {
            get
            {
                // A friend entry under Chat; HaoYouItemResourcePath further down is a different
                // prefab under HaoYou.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Chat/FriendElementView");
            }
        }
        #endregion
        #region 加载界面
        /// <summary>
        /// 加载界面
        /// </summary>
        public static string LoadingViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/LoadingView", a view directly under Prefabs/UIs with no
                // feature folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "LoadingView");
            }
        }
        #endregion
        #region 好友界面
        /// <summary>
        /// 好友界面条目
        /// </summary>
        public static string HaoYouItemResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HaoYou/HaoYouElementView");
            }
        }
        #endregion

        #region 功能回收界面
        /// <summary>
        /// 回收页签选择条目
        /// </summary>
        public static string HuiShouLargeToggleElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/HuiShou/HuiShouLargeToggleElementView".
                // MatterLargeToggleElementViewResourcePath is a separate large toggle under
                // Matter/Toggle.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuiShou/HuiShouLargeToggleElementView");
            }
        }
        #endregion

        #region 人物选择界面
        /// <summary>
        /// 性别选择条目
        /// </summary>
        public static string HumanIconToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Login/HumanIconToggleElementView");
            }
        }

        public static string RoleSelectionElementViewResourcePath
        {
            get
            {
                // The role selection view shares the Login folder with the gender icon toggle
                // above and the server-choice views further down.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Login/RoleSelectionElementView");
            }
        }
        #endregion

        #region 护送界面
        /// <summary>
        /// 接受邀请
        /// </summary>
        public static string HuSongAcceptInviteElementVeiwResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/HuSong/HuSongAcceptInviteElementVeiw"; the string must
                // match the asset name as written.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongAcceptInviteElementVeiw");
            }
        }

        /// <summary>
        /// 运输车
        /// </summary>
        public static string HuSongYunShuCheElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuSong/YunShuCheElementView");
            }
        }

        /// <summary>
        /// 选择运输车状态框
        /// </summary>
        public static string HuSongYunShuCheSlectToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongYunShuCheSlectToggleElementView");
            }
        }

        /// <summary>
        /// 全程收益战报条目
        /// </summary>
        public static string HuSongWholeServiceBattleReportElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongWholeServiceBattleReportElementView");
            }
        }

        /// <summary>
        /// 军团邀请界面玩家条目
        /// </summary>
        public static string HuSongInviteJunTuanMemberElementVeiwResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongInviteJunTuanMemberElementVeiw");
            }
        } 
        #endregion

        #region 加里宁战场
        /// <summary>
        /// 加里宁战场部队详情
        /// </summary>
        public static string JiaLiNingBattleZhenYingElementViewResourcePath
        {
            get
            {
                // The returned string still contains the literal "{0}":
                // "Prefabs/UIs/JiaLiNingBattle/ZhenYingElement/ZhenYing{0}". It is a format
                // pattern, and the caller must substitute a value before it names a loadable
                // asset.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/ZhenYingElement/ZhenYing{0}");
            }
        }

        /// <summary>
        /// 加里宁战场总览变阵
        /// </summary>
        public static string JiaLiNingBattlegroundBianDuiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundBianDuiElementView");
            }
        }

        /// <summary>
        /// 加里宁战场攻击迎击界面
        /// </summary>
        public static string JiaLiNingBattlegroundAttackElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundAttackElementView");
            }
        }

        /// <summary>
        /// 加里宁战场观战界面
        /// </summary>
        public static string JiaLiNingBattlegroundLookElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundLookElementView");
            }
        }

        /// <summary>
        /// 加里宁战场格子
        /// </summary>
        public static string JiaLiNingBattleSlotElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/SlotElementView");
            }
        }

        /// <summary>
        /// 加里宁战场坦克
        /// </summary>
        public static string JiaLiNingBattleTankElementViewResourcePath
        {
            get
            {
                // Sits in the New subfolder ("Prefabs/UIs/JiaLiNingBattle/New/TankElementView"),
                // like the helper and battle report views below it.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/TankElementView");
            }
        }

        /// <summary>
        /// 加里宁战场助手
        /// </summary>
        public static string JiaLiNingBattleZhuShouElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/ZhuShouElementView");
            }
        }

        /// <summary>
        /// 加里宁战场坦克战报成绩单
        /// </summary>
        public static string JiaLiNingBattleZhanBaoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/JiaLiNingBattleZhanBaoElementView");
            }
        }

        /// <summary>
        /// 加里宁战场变阵界面
        /// </summary>
        public static string JiaLiNingBattleBianDuiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiElementView");
            }
        }


        #endregion

        #region 加里宁战场总览信息
        /// <summary>
        /// 加里宁战场总览信息
        /// </summary>
        public static string JiLiNingBattlegroundInfoElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/JiaLiNingBattle/JiLiNingBattlegroundInfoElementView",
                // inside the same JiaLiNingBattle folder as the region above.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiLiNingBattlegroundInfoElementView");
            }
        }

        public static string JiaLiNingBattleBianDuiMainTankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiMainTankElementView");
            }
        }
        #endregion

        #region 剿匪界面
        /// <summary>
        /// 剿匪主界面
        /// </summary>
        public static string JiaoFeiMissionContentElementViewResourcePath
        {
            get
            {
                // JiaoFei mission, encounter and one-key views share the "Prefabs/UIs/JiaoFei/"
                // folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiMissionElementView");
            }
        }

        /// <summary>
        /// 关卡奇遇界面条目
        /// </summary>
        public static string JiaoFeiQiYuContentElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiQiYuToggleElementView");
            }
        }

        /// <summary>
        /// 一键剿匪-选择关卡界面
        /// </summary>
        public static string OneKeyJiaoFeiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaoFei/OneKeyJiaoFeiElementView");
            }
        }
        #endregion

        #region 竞技场——巅峰界面
        /// <summary>
        /// 巅峰界面
        /// </summary>
        public static string JingJiChangDianFengElementViewResourcePath
        {
            get
            {
                // The arena getters in this region all resolve under "Prefabs/UIs/JingJiChang/".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangDianFengElementView");
            }
        }

        public static string JingJiChangAttackAwardGetElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangAttackAwardGetElementView");
            }
        }

        public static string JingJiChangBattleReportElementVeiwResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangBattleReportElementVeiw");
            }
        }

        public static string JingJiChangPlayerRankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangPlayerRankElementView");
            }
        }
        #endregion


        #region 军团界面条目
       

        /// <summary>
        /// 军团创建界面条目
        /// </summary>
        public static string JunTuanCreateElementViewResourcePath
        {
            get
            {
                // The first JunTuan group; a second JunTuan region further down continues the same
                // "Prefabs/UIs/JunTuan/" folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanCreateElementView");
            }
        }
        #endregion

        #region 科技界面
        public static string KeJiPropElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "KeJi/KeJiPropElementView");
            }
        }
        #endregion

        #region 背包对话框
        public static string MatterBagElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Bag/MatterBagElementView". The Matter getters below use
                // a different folder, Matter.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Bag/MatterBagElementView");
            }
        }
        #endregion

        #region 物品回收

        /// <summary>
        /// 物品回收对话框
        /// </summary>
        public static string MatterHuiShouElementViewResourcePath
        {
            get
            {
                // Item recycling views resolve under "Prefabs/UIs/Matter/"; this one gives
                // ".../Matter/MatterHuiShouElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterHuiShouElementView");
            }
        }

        /// <summary>
        /// 补给站对话框
        /// </summary>
        public static string BuJiZhanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/BuJiZhanElementView");
            }
        }

        /// <summary>
        /// 升级芯片回收装备选择
        /// </summary>
        public static string MatterEquipChooseElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipChooseElementView");
            }
        }

        /// <summary>
        /// 升级芯片回收乘员选择
        /// </summary>
        public static string MatterChengYuanChooseElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterChengYuanChooseElementView");
            }
        }

        public static string MatterEquipQiangHuaElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipQiangHuaElementView");
            }
        }
        
        /// <summary>
        /// 装备强化坦克
        /// </summary>
        public static string MatterQiangHuaTankResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterQiangHuaTank");
            }
        }

        /// <summary>
        /// 坦克抽卡预览界面
        /// </summary>
        public static string MatterTankPreviewResourcePath
        {
            get
            {
                // Grouped with item recycling but points into DrawCard:
                // "Prefabs/UIs/DrawCard/DrawCardPreviewElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardPreviewElementView");
            }
        }

        /// <summary>
        /// 一键回收特技穿戴界面
        /// </summary>
        public static string MatterTeJiChooseElementViewResourcePath
        {
            get
            {
                // Placed in the TeJi folder, not in Matter like the other one-key recycling
                // choosers around it.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TeJi/MatterTeJiChooseElementView");
            }
        }

        /// <summary>
        /// 一键回收名将穿戴界面
        /// </summary>
        public static string MatterMingJiangChooseElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterMingJiangChooseElementView");
            }
        }

        #region 物品回收Toggle
        /// <summary>
        /// 物品回收,大型Toggle
        /// </summary>
        public static string MatterLargeToggleElementViewResourcePath
        {
            get
            {
                // Toggle variants sit one folder deeper, in Matter/Toggle, giving
                // "Prefabs/UIs/Matter/Toggle/MatterLargeToggleElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterLargeToggleElementView");
            }
        }

        /// <summary>
        /// 物品回收,物品回收Toggle
        /// </summary>
        public static string MatterHuiShouToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterHuiShouToggleElementView");
            }
        }
        
        /// <summary>
        /// 物品回收,物品乘员Toggle
        /// </summary>
        public static string MatterChengYuanToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterChengYuanToggleElementView");
            }
        }

        /// <summary>
        /// 物品回收,小型Toggle资源
        /// </summary>
        public static string MatterSmallToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggleElementView");
            }
        }

		/// <summary>
		/// 物品回收,小型2Toggle资源
		/// </summary>
		public static string MatterSmallToggle2ElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggle2ElementView");
			}
		}

		/// <summary>
		/// 物品回收,置换Toggle资源
		/// </summary>
		public static string MatterZhiHuanToggleElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterZhiHuanToggleElementView");
			}
		}
        #endregion

        #region 坦克阵容界面

        public static string TankArrayChooseElementViewResourcePath
        {
            get
            {
                // Tank lineup views resolve under "Prefabs/UIs/TankArray/"; the TankZhuanJingKong
                // view further down uses the same folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChooseElementView");
            }
        }

        public static string TankArrayJiBanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayJiBanElementView");
            }
        }

        public static string TankArrayChengYuanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengYuanElementView");
            }
        }

        public static string TankArrayTeJiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTeJiElementView");
            }
        }

        public static string TankArrayChengyuanSkillElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengyuanSkillElementView");
            }
        }

        public static string ZhuanJingChooseElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/ZhuanJingChooseElementView");
            }
        }

        public static string TankArrayPropExplainElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayPropExplainElementView");
            }
        }

        public static string TankJiBanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankJiBanElementView");
            }
        }

        public static string TankArrayTankPropElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTankPropElementView");
            }
        }

        public static string TankArrayUI3DActorFloorResourcePath
        {
            get
            {
                // Floor prefab for the 3D actor stage under TankArray.
                // DrawCardUI3DActorFloorResourcePath is a separate floor under DrawCard.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayUI3DActorFloor");
            }
        }

        #endregion

        /// <summary>
        /// 通用-获取途径预览
        /// </summary>
        public static string MatterPathElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Matter/MatterGainPathElementView". The pop-up variant
                // below is a different prefab in the same folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathElementView");
            }
        }

        /// <summary>
        /// 通用-获取途径弹出显示
        /// </summary>
        public static string MatterGainPathPopElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathPopElementView");
            }
        }

		public static string HelpStrongerWillOpenElementViewResourcePath
		{
			get
			{
				// The Help/Stronger getters share one folder; this one has no extension, while the
				// ones after it keep ".prefab".
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWillOpenElementView");
			}
		}

		public static string HelpStrongerRecommendSquadsJiBanElementResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerRecommendSquadsJiBanElement.prefab");
			}
		}

		public static string HelpStrongerSkillTypeElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerSkillTypeElementView.prefab");
			}
		}

		public static string HelpStrongerTankStatuslementViewResourcePath
		{
			get
			{
				// Resolves to
				// "Prefabs/UIs/Help/Stronger/HelpStrongerTankStatusElementView.prefab", with the
				// extension included.
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTankStatusElementView.prefab");
			}
		}

		public static string HelpStrongerTypeIntroductionElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTypeIntroductionElementView.prefab");
			}
		}

		public static string HelpStrongerWantStrongerIconToggleElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerIconToggleElementView.prefab");
			}
		}

		public static string HelpStrongerWantStrongerShowPanelPromotelElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerShowPanelPromotelElementView.prefab");
			}
		}

        /// <summary>
        /// 通用-获取资源路径预览条目
        /// </summary>
        public static string MatterGainInfoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoElementView");
            }
        }

		public static string TankGaiZaoPropElementResourcePath
		{
			get
			{
				// Resolves to "Prefabs/UIs/TankGaiZao/TankGaiZaoPropElement"; the stem lacks the
				// View suffix that most neighbours carry.
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "TankGaiZao/TankGaiZaoPropElement");
			}
		}

        public static string JiaLiNingBattleListInfoElementResourcePath
		{
			get
			{
				// A later JiaLiNingBattle view that sits outside that region in the class but
				// resolves under the same "Prefabs/UIs/JiaLiNingBattle/" folder.
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleListInfoElementView");
			}
		}

        public static string JiaLiNingBattleGeRenPaiHangElementResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleGeRenPaiHangElementView");
			}
		}

        public static string JiaLiNingBattleShiLiPaiHangElementResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleShiLiPaiHangElementView");
			}
		}

		public static string JiaLiNingBattleJiangLiPaiHangElementResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleJiangLiPaiHangElementView");
			}
		}
        #endregion

        #region 军团界面条目

        /// <summary>
        /// 军团申请界面条目
        /// </summary>
        public static string JunTuanAddElementViewResourcePath
        {
            get
            {
                // Continues the "Prefabs/UIs/JunTuan/" folder used by
                // JunTuanCreateElementViewResourcePath in the earlier JunTuan region.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanAddElementView");
            }
        }

        public static string JunTuanRankItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankItemElementView");
            }
        }

        public static string JunTuanRankAwardItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankAwardItemElementView");
            }
        }

        /// <summary>
        /// 军团详细界面条目
        /// </summary>
        public static string JunTuanDynamicInfoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanDynamicInfoElementView");
            }
        }
        #region 军团管理界面
        /// <summary>
        /// 军团图标选择界面条目
        /// </summary>
        public static string JunTuanIconToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanIconToggleElementView");
            }
        }
        /// <summary>
        /// 军团权限界面条目
        /// </summary>
        public static string JunTuanMemberItemElementViewPath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanMemberItemElementView");
            }
        }
        /// <summary>
        /// 军团申请界面条目
        /// </summary>
        public static string JunTuanApplyItemElementViewPath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanApplyItemElementView");
            }
        }
        #endregion

        #region 军团副本界面条目
        /// <summary>
        /// 军团副本条目
        /// </summary>
        public static string JunTuanFuBenMissionContentElementViewResourcePath
        {
            get
            {
                // Legion dungeon views go one folder deeper, giving
                // "Prefabs/UIs/JunTuan/FuBen/JunTuanFuBenMissionElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenMissionElementView");
            }
        }
        /// <summary>
        /// 军团重置界面条目
        /// </summary>
        public static string JunTuanFuBenResetElementViewViewPath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenResetElementView");
            }
        } 
        #endregion

        #endregion

        #region 图鉴界面条目

        /// <summary>
        /// 图鉴-装扮界面条目
        /// </summary>
        public static string TuZhuangContentElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/TuZhuang/TuZhuangToggleElementView"; the type toggle
                // and the plain element below share the TuZhuang folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangToggleElementView");
            }
        }

        /// <summary>
        /// 图鉴-装扮类别界面条目
        /// </summary>
        public static string TuZhuangTypeContentElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangTypeToggleElementView");
            }
        }

        public static string TuZhuangTypeElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangElementView");
            }
        }
        #endregion

        #region 游戏公告

        public static string GameNoticeToggleElementViewResourcePath
        {
            get
            {
                // Notice toggles live in the Login folder, next to the role and server selection
                // views.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Login/GameNoticeToggleElementView");
            }
        }

        #endregion

        #region 战功界面
        public static string ZhanGongToggleElementViewResourcePath
        {
            get
            {
                // The ZhanGong getters keep the .prefab extension, giving
                // "Prefabs/UIs/ZhanGong/ZhanGongToggleElementView.prefab".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongToggleElementView.prefab");
            }
        }

        public static string ZhanGongPropDescElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongPropDescElementView.prefab");
            }
        }

        public static string ZhanGongTotalPropElemenResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongTotalPropElemen.prefab");
            }
        }

        #endregion

        #region 阵营战
        public static string JunTuanItemElementViewResourcePath
        {
            get
            {
                // Stored under ZhenYing, not JunTuan:
                // "Prefabs/UIs/ZhenYing/JunTuanItemElementView.prefab".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanItemElementView.prefab");
            }
        }

        public static string JunTuanJingSaiItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/JingSai/JunTuanJingSaiElementView.prefab");
            }
        }

        public static string JunTuanCandidateItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanCandidateElementView.prefab");
            }
        }

        public static string WorldMapBigMapElementViewResourcePath
        {
            get
            {
                // World map element views resolve under "ZhenYing/WorldMap/ElementView/". The
                // building view and the stronghold list views further down share this folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/MapElementView");
            }
        }

        public static string ZhenYingWarItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarBaoMingItemElementView.prefab");
            }
        }
        public static string JunTuanWarChangCiElementViewResourcePath
        {
            get
            {
                // One of the deepest paths here:
                // "Prefabs/UIs/ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab");
            }
        }

        public static string ZhenYingWarXingQingItemElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarXingQingItemElementView.prefab");
            }
        }


        #region 群英争霸玩家界面

        public static string QunYingZhengBaLevelItemResourcePath
        {
            get
            {
                // QunYingZhengBa views sit in the QunYingZhengBaElementView subfolder and keep
                // their .prefab extension.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingZhengBaLevelItem.prefab");
            }
        }

        public static string QunYingHomeElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHomeElementView.prefab");
            }
        }

        public static string QunYingHaoYouElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHaoYouElementView.prefab");
            }
        }

        public static string QunYingBeiYaoQingElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingBeiYaoQingElementView.prefab");
            }
        }

        public static string ZhenYingWarPlayerElementViewViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarPlayerElementView.prefab");
            }
        }

        public static string JunTuanWarBaoMingInfoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarBaoMingInfoElementView.prefab");
            }
        }

        #endregion

        #endregion

        #region 剿匪头像界面
        public static string JiaoFeiHeadElementResourcePath
        {
            get
            {
                // Under Combat/JiaoFei, a different folder from the one the JiaoFei mission
                // getters use ("Prefabs/UIs/JiaoFei/").
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Combat/JiaoFei/JiaoFeiHeadElementView.prefab");
            }
        }
        #endregion

        #region 奖励大厅
        public static string RewardCentersElementResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RewardCenters/RewardCentersElementView.prefab");
            }
        }
        #endregion

        #region 勋章界面
        public static string XunZhangJingLianCurrentAndPrePropElementView
        {
            get
            {
                // Resolves to "Prefabs/UIs/XunZhang/XunZhangJingLianCurrentAndPrePropElementView",
                // following the current-and-upgraded naming of the Equip, ChengYuan and TeJi
                // views.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "XunZhang/XunZhangJingLianCurrentAndPrePropElementView");
            }
        }
        #endregion


        #region 装甲怪物
        public static string ZhuangJiaMonsterBoxElementViewResourcePath
        {
            get
            {
                // Armoured monster views resolve under "Prefabs/UIs/ZhuangJiaMonster/"; the red
                // packet and damage rank getters below use the same folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterBoxElementView");
            }
        }
        #endregion

        #region BOSS马奇诺

        public static string BossMaginotBoxElementViewResourcePath
        {
            get
            {
                // BossMaginot views mirror the ZhuangJiaMonster set, one getter for one getter, in
                // their own "Prefabs/UIs/BossMaginot/" folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath,"BossMaginot/BossMaginotBoxElementView");
            }
        }
        #endregion

        #region 召回
        public static string ZhaoHuiElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhaoHui/ZhaoHuiElementView");
            }
        }
        #endregion

        #region 阵营战——装甲怪物
        #region 装甲怪物伤害榜
        public static string ZhuangJiaMonsterTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                // Resolves to
                // "Prefabs/UIs/ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView";
                // BossMaginotTotalDamageOrShouQiRankElementViewResourcePath is its counterpart.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView");
            }
        }
        #endregion

        #region 装甲怪物抢红包
        public static string ZhuangJiaMonsterOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterOtherPlayerRedPacketElementView");
            }
        }
        public static string ZhuangJiaMonsterSelfRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterSelfRedPacketElementView");
            }
        }
        public static string ZhuangJiaMonsterCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterCanGainRedPacketElementView");
            }
        }
        public static string ZhuangJiaMonsterRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRobRedPacketJiLuElementView");
            }
        }
        #endregion

        #region 装甲怪物-伤害排行
        public static string ZhuangJiaMonsterRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListTotalDamageAwardPreElementView");
            }
        }
        public static string ZhuangJiaMonsterRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListSingleDamageAwardPreElementView");
            }
        }
        public static string ZhuangJiaMonsterDamageRankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterDamageRankElementView");
            }
        }
        public static string ZhuangJiaMonsterRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListDamageRankElementView");
            }
        }
        #endregion 
        #endregion

        #region BOSS马奇诺-伤害排行

        #region BOSS马奇诺-伤害排行
        public static string BossMaginotTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                // Counterpart of the ZhuangJiaMonster total damage view, resolving under
                // BossMaginot.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotTotalDamageOrShouQiRankElementView");
            }
        }
        #endregion

        #region BOSS马奇诺-抢红包
        public static string BossMaginotOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotOtherPlayerRedPacketElementView");
            }
        }
        public static string BossMaginotSelfRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotSelfRedPacketElementView");
            }
        }
        public static string BossMaginotCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotCanGainRedPacketElementView");
            }
        }
        public static string BossMaginotRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRobRedPacketJiLuElementView");
            }
        }
        #endregion

        #region BOSS马奇诺-伤害排行奖励
        public static string BossMaginotRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListTotalDamageAwardPreElementView");
            }
        }
        public static string BossMaginotRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListSingleDamageAwardPreElementView");
            }
        }
        public static string BossMaginotDamageRankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotDamageRankElementView");
            }
        }
        public static string BossMaginotRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListDamageRankElementView");
            }
        }
        #endregion

        #endregion

        #region BG界面
        public static string ZhuiJiBackgroundUIViewResourcePath
        {
            get
            {
                // Two background variants in the JiaoFei folder; the second stem ends in "2" and
                // is otherwise the same.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView");
            }
        }

        public static string ZhuiJiBackgroundUIViewResource2Path
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView2");
            }
        }
        #endregion

        #region 排行榜界面
        public static string RankingListShiZhanYanXiElementViewSingleResourcePath
        {
            get
            {
                // Ranking list entries resolve under "Prefabs/UIs/RankingList/", each ending in
                // "ElementViewSingle".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListShiZhanYanXiElementViewSingle");
            }
        }
        public static string RankingListLevelElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListLevelElementViewSingle");
            }
        }
        public static string RankingListZhanLiElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListZhanLiElementViewSingle");
            }
        }
        public static string RankingListJingJiChangElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJingJiChangElementViewSingle");
            }
        }
        public static string RankingListFuBenElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListFuBenElementViewSingle");
            }
        }
        public static string RankingListJunTuanElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJunTuanElementViewSingle");
            }
        }
        public static string RankingListTankShiLianElementViewSingleResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListTankShiLianElementViewSingle");
            }
        }
        #endregion

        #region 获取途径小条目

        /// <summary>
        /// 通用-获取资源路径预览小条目
        /// </summary>
        public static string MatterGainInfoSmallElementViewResourcePath
        {
            get
            {
                // The small variant of MatterGainInfoElementViewResourcePath, in the same Matter
                // folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoSmallElementView");
            }
        }
        #endregion

        #region 阵营战地图界面

        public static string WorldMapBuildingElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/WorldMapBuildingElementView");
            }
        }

        /// <summary>
        /// 小地图
        /// </summary>
        public static string SmallWorldMapElementViewResourcePath
        {
            get
            {
                // Gives "Prefabs/UIs/ZhenYing/WorldMap/SmallWorldMap", directly in WorldMap rather
                // than in its ElementView subfolder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/SmallWorldMap");
            }
        }

        #endregion

        #region 组织补给

        public static string JunTuanSupplyAwardElementViewResourcePath
        {
            get
            {
                // Supply award views sit in "JunTuan/FuBen/", and the rank views below sit in
                // "JunTuan/Rank/".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardElementView");
            }
        }

        public static string JunTuanSupplyAwardPreviewElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardPreviewElementView");
            }
        }

		public static string JunTuanRankChengYuanElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankChengYuanElementView");
			}
		}

		public static string JunTuanRankQuanFuElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankQuanFuElementView");
			}
		}

		public static string JunTuanRankShangHaiElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankShangHaiElementView");
			}
		}

		public static string JunTuanRankJiangLiElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankJiangLiElementView");
			}
		}
        #endregion

        #region 阵营战矿战界面
        public static string TopNoticeResourcePath
        {
            get
            {
                // Grouped with the mine war views but stored under Chat:
                // "Prefabs/UIs/Chat/TopNotice".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Chat/TopNotice");
            }
        }

		public static string JunTuanZengYiElementViewResourcePath
		{
			get
			{
				// Mine war views resolve under "Prefabs/UIs/ZhenYing/Kuang/".
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "ZhenYing/Kuang/JunTuanZengYiElementView");
			}
		}

		public static string KuangShuElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "ZhenYing/Kuang/KuangShuElementView");
			}
		}

		public static string EnemyElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "ZhenYing/Kuang/EnemyElementView");
			}
		}

		public static string QuanFuZhanBaoElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "ZhenYing/Kuang/QuanFuZhanBaoElementView");
			}
		}

        #endregion


        #region 登录选择服务器界面
        public static string LoginChooseServerElementViewResourcePath
        {
            get
            {
                // Server choice views share the Login folder with the role selection and notice
                // toggles.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseServerElementView");
            }
        }
        public static string LoginChooseToggleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseToggleElementView");
            }
        }
        #endregion

        #region 选择头像界面
        public static string HumanChangeTouXiangElementViewResourcePath
        {
            get
            {
                // The avatar and avatar frame choice views share the Human folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangElementView");
            }
        }
        public static string HumanChangeTouXiangKuangElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangKuangElementView");
            }
        }
        #endregion

        #region 世界地图-据点列表界面

        public static string SevenDaysMainTaskElementViewResourcePath
        {
            get
            {
                // Grouped under the world map stronghold lists but points into SevenDays:
                // "Prefabs/UIs/SevenDays/SevenDaysMainTaskElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysMainTaskElementView");
            }
		}

		public static string SevenDaysRewardPreviewElementResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "SevenDays/SevenDaysRewardPreviewElementView");
			}
		}

		public static string SevenDaysMainBuyElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "SevenDays/SevenDaysMainBuyElementView");
			}
		}

        public static string RankRewardPreviewElementViewResourcePath
        {
            get
            {
                // The shared rank reward preview lives in the Matter folder, not in a feature
                // folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Matter/RankRewardPreviewElementView");
            }
        }

        public static string JuDianListElementViewResourcePath
        {
            get
            {
                // Each stronghold list type (JuDian, YaoSai, YouTian, ZhanLingKuang, JunTuanKuang,
                // LueDuoKuang) is a separate prefab in "ZhenYing/WorldMap/ElementView/".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JuDianListElementView");
            }
        }
        public static string YaoSaiListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YaoSaiListElementView");
            }
        }
        public static string YouTianListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YouTianListElementView");
            }
        }
        public static string ZhanLingKuangListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/ZhanLingKuangListElementView");
            }
        }
        public static string JunTuanKuangListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JunTuanKuangListElementView");
            }
        }
        public static string LueDuoKuangListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/LueDuoKuangListElementView");
            }
        }
        #endregion

        #region 活动界面

        /// <summary>
        /// 活动-连续充值
        /// </summary>
        public static string ActivityLianXuChongZhiElementViewResourcePath
        {
            get
            {
                // Consecutive top-up views sit in the LianXuChongZhi subfolder of Activity.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiElementView");
            }
        }

        /// <summary>
        /// 活动-连续充值-奖励预览
        /// </summary>
        public static string ActivityLianXuChongZhiJiangLiYuLanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiJiangLiYuLanElementView");
            }
        }
        /// <summary>
        /// 活动-云游商人
        /// </summary>
        public static string ActivityYunYouShangRenElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenElementView");
            }
        }

        public static string ActivityLimitTimeZheKouViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/LimitTimeZheKouElementView");
            }
        }

        /// <summary>
        /// 活动-云游商人-奖励
        /// </summary>
        public static string ActivityYunYouShangRenRewardElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenRewardElementView");
            }
        }

        /// <summary>
        /// 活动-反击战
        /// </summary>
        public static string FanJiZhanMissionElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/FanJiZhan/FanJiZhanMissionElementView", in its own
                // folder rather than in Activity.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "FanJiZhan/FanJiZhanMissionElementView");
            }
        }

        /// <summary>
        /// 活动-占地排行
        /// </summary>
        public static string ZhanDiRankingElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Activity/ZhanDiRankingElementView");
            }
        }

        #region 王者争霸-奖励预览
        /// <summary>
        /// 王者争霸奖励预览
        /// </summary>
        public static string WangZheZhengBaAwardPreviewElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/WangZheZhengBa/WangZheZhengBaAwardPreviewElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "WangZheZhengBa/WangZheZhengBaAwardPreviewElementView");
            }
        }
        #endregion

        #endregion

        #region 手机端成语相关UI

        /// <summary>
        /// 红包
        /// </summary>
        public static string IdiomRedEnvelopeElementViewResourcePath
        {
            get
            {
                // The idiom-related views sit in the Ball folder; this one returns
                // "Prefabs/UIs/Ball/RedEnvelope1".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Ball/RedEnvelope1");
            }
        }

        /// <summary>
        /// 个性化
        /// </summary>
        public static string IdiomBallGeXingHuaElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Ball/BallGeXingHuaElementView");
            }
        }

        #endregion

		#region 试炼补给箱界面
		public static string ShiLianBuJiBoxIconViewResourcePath
		{
			get
			{
                // Trial views resolve under "TiaoZhan/ShiLian/", shared with the encounter, sweep
                // and supply box getters further down.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianBuJiBoxIconView");
			}
		}
		#endregion

		#region 强敌来袭界面

		public static string QiangDiLaiXiQiangDiElementViewResourcePath
		{
			get
			{
				// QiangDiLaiXi views resolve under "Prefabs/UIs/QiangDiLaiXi/", without
				// extensions.
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiQiangDiElementView");
			}
		}

		public static string QiangDiLaiXiRankingListSingleDamageElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListSingleDamageElementView");
			}
		}

		public static string QiangDiLaiXiRankingListTotalDamageElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListTotalDamageElementView");
			}
		}

		public static string QiangDiLaiXiRankingListDamageRankElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListDamageRankElementView");
			}
		}

		public static string QiangDiLaiXiGainAwardElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiGainAwardElementView");
			}
		}

		public static string QiangDiLaiXiYiJianJiShaElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiYiJianJiShaElementView");
			}
		}

		public static string QiangDiLaiXiTotalDamageAwardElementViewResourcePath
		{
			get
			{
				return PathUtils.CombinePath (PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiTotalDamageAwardElementView");
			}
		}

		#endregion

		#region 试炼奇遇界面
		public static string QiYuElementViewResourcePath
		{
			get
			{
                // Resolves to "Prefabs/UIs/TiaoZhan/ShiLian/QiYuBoxElementView";
                // GainQiYuElementViewResourcePath is a different prefab in the same folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/QiYuBoxElementView");
			}
		}
		#endregion

        #region 战地争霸的数据统计界面

        public static string QuartetForHegemonyHistoryOfGloryRankLegionElementViewResourcePath
        {
            get
            {
                // QuartetForHegemony views all resolve under
                // "Prefabs/UIs/QuartetForHegemony/ElementViews/".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankLegionElementView");
            }
        }

        public static string QuartetForHegemonyHistoryOfGloryRankPersonalElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankPersonalElementView");
            }
        }

        #endregion

        #region 战地争霸赛程界面

        public static string QuartetForHegemonyCountryMilitaryIndustryRankListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCountryMilitaryIndustryRankListElementView");
            }
        }

        public static string QuartetForHegemonyScheduleElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleElementView");
            }
        }

        public static string QuartetForHegemonyCombatInstructionlElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCombatInstructionlElementView");
            }
        }

        public static string QuartetForHegemonyScheduleSubElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleSubElementView");
            }
        }
        #endregion

        #region 结算界面
        public static string QuartetForHegemonySettlementElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonySettlementElementView");
            }
        } 
        #endregion

        #region 战地争霸城市与排行界面

        public static string QuartetForHegemonyListOfCityElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyListOfCityElementView");
            }
        }

        public static string QuartetForHegemonyCityAttributionElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCityAttributionElementView");
            }
        }

        public static string QuartetForHegemonyRewardPreviewElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRewardPreviewElementView");
            }
        }

        public static string QuartetForHegemonyAttackTargetElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyAttackTargetElementView");
            }
        }

        public static string QuartetForHegemonyLineResourcePath
        {
            get
            {
                // Unlike its neighbours, this stem has no ElementView suffix:
                // "Prefabs/UIs/QuartetForHegemony/ElementViews/QuartetForHegemonyLine".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyLine");
            }
        }

        public static string QuartetForHegemonyRankListLegionElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListLegionElementView");
            }
        }

        public static string QuartetForHegemonyRankListPersonalElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListPersonalElementView");
            }
        }

        public static string QuartetForHegemonyRankListIndexElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListIndexElementView");
            }
        }
        #endregion

        #region 荣耀赛

        public static string RongYaoBeiSaiDuiZhanInfoElementViewResourcePath
        {
            get
            {
                // RongYaoSai views resolve under "Prefabs/UIs/RongYaoSai/".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiDuiZhanInfoElementView");
            }
        }

        public static string RongYaoBeiSaiJiFenRankingListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiJiFenRankingListElementView");
            }
        }

        public static string RongYaoDuiZhanDetailInfoElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoDuiZhanDetailInfoElementView");
            }
        }

        public static string RongYaoJoinServerListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoJoinServerListElementView");
            }
        }

        public static string RongYaoRankRewardPreViewElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoRankRewardPreViewElementView");
            }
        }

        public static string RongYaoKuaFuSaiRankingListElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoKuaFuSaiRankingListElementView");
            }
        }
        #endregion

        #region 试炼

        public static string GainQiYuElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/GainQiYuBoxElementView");
            }
        }

        public static string ShiLianSaoDaongLevelElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/TiaoZhan/ShiLian/ShiLianSaoDangLevelElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianSaoDangLevelElementView");
            }
        }

        #endregion

        #region 获取金币功能说明界面
        public static string GetGoldPointElemtViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/GoldPoint/GetGoldPointElemtView", with the stem exactly
                // as the asset is named.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "GoldPoint/GetGoldPointElemtView");
            }
        }
        #endregion

        #region 充值面板
        public static string ChongZhiElemtViewResourcePath
        {
            get
            {
                // The top-up panel lives in the Human folder:
                // "Prefabs/UIs/Human/ChongZhiElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Human/ChongZhiElementView");
            }
        }
        #endregion

        public static string TankJiBanElementResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Tank/TankJiBanElement.prefab".
                // TankJiBanElementViewResourcePath is a different prefab under TankArray.
                return PathUtils.CombinePath (PrefabsUIsResourcePath, "Tank/TankJiBanElement.prefab");
            }
        }

        #region 坦克相关界面

        #region 坦克强化界面

        public static string TankQiangHuaElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Tank/TankQiangHuaElementView");
            }
        } 
        #endregion

        #region 军团决胜界面
        public static string TuanWarTankElementViewResourcePath
        {
            get
            {
                // Legion battle tank entries sit under Combat/TuanWar, so IsUIPrefabPath still
                // treats them as UI prefabs.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Combat/TuanWar/TuanWarTankElementView");
            }
        }
        #endregion

        #region 极限挑战界面
        public static string JiXianTiaoZhanTankElementViewResourcePath
        {
            get
            {
                // Resolves to "Prefabs/UIs/Combat/JiXianTiaoZhan/JiXianTiaoZhanTankElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "Combat/JiXianTiaoZhan/JiXianTiaoZhanTankElementView");
            }
        }
        #endregion

        #region 挑战界面
        public static string TiaoZhanElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/TiaoZhanElementView");
            }
        }

        public static string LegionWarListElementViewResourcePath
        {
            get
            {
                // Grouped with challenge views but stored in JunTuan:
                // "Prefabs/UIs/JunTuan/LegionWarListElementView".
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "JunTuan/LegionWarListElementView");
            }
        }
        #endregion

        #region 坦克装置
        public static string TankZhuanJingKongElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TankArray/TankZhuanJingKongElementView");
            }
        }
        #endregion

        #region 抽卡界面3D展台
        public static string DrawCardUI3DActorFloorResourcePath
        {
            get
            {
                // Draw-card stage floor under DrawCard; the hot-tank floor below is a separate
                // prefab in the same folder.
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardUI3DActorFloor");
            }
        }
        #endregion

        #region 抽卡界面3D热门坦克展台
        public static string DrawCardHotTankUI3DActorFloorResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardHotTankUI3DActorFloor");
            }
        }
        #endregion

        #region 抽卡出现宝箱动画
        public static string JiZhuangXiangResourcePath
        {
            get
            {
                // Built on PrefabsResourcePath rather than on the UI folder, yielding
                // "Prefabs/UIEffects/ChouKa/UIFX_JiZhuangXiang". That contains
                // "Prefabs/UIEffects", so IsUIPrefabPath still classifies it as a UI prefab.
                return PathUtils.CombinePath(PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang");
            }
        }

        public static string GaoJiJiZhuangXiangResourcePath
        {
            get
            {
                // The high-grade variant of the box effect, stored in the same ChouKa folder with
                // a "_GaoJi" suffix.
                return PathUtils.CombinePath(PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang_GaoJi");
            }
        }
        #endregion
        #region 补给箱界面
        public static string BuJiBoxElementViewResourcePath
        {
            get
            {
                return PathUtils.CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/BuJiBoxElementView");
            }
        }
        #endregion
        #endregion

        #region 下载与日志地址

        public static string GuangBoDownloadUrl
        {
            get
            {
                // Returns a fixed literal address on every call. Unlike LogUploadUrl, it ignores
                // the client config and the channel table.
                return "http://192.168.0.165/guangbo.json";
            }
        }

        public static string LogUploadUrl
        {
            get
            {
                // Reads the active client config through the ManagerMediator data manager on each
                // access, so a changed config is picked up on the next read.
                ClientConfig clientConfig = ManagerMediator.DataManager.ConfigManager.ClientConfig;
                // Parses the config's channel string into the Channel enum, passing
                // Channel.Default as the value StringUtils.ToEnum is given for the fallback.
                Channel channel = StringUtils.ToEnum<Channel>(clientConfig.Channel, Channel.Default);
                // The enum's integer value is the key into the channel table, so table rows must
                // be keyed by the same numbers as the Channel members.
                TableTemplateChannel channelTable = ManagerMediator.DataManager.GetTableData<TableTemplateChannel>((int)channel);
                // CombinePath joins with exactly one "/": base "base/" and URI "/log" give
                // "base/log", because the trailing slash is kept and the URI's leading slash is
                // dropped.
                return PathUtils.CombinePath(clientConfig.UploadServerBaseURL, channelTable.LogUploadURI);
            }
        }

        public static string BuildPackageDataFilePath
        {
            get
            {
                // Resolved against RootPath, so with dataPath "/proj/Assets" it gives
                // "/proj/Assets/../BuildTools/Tools/BuildPackageData.json", which lies outside
                // Assets.
                return PathUtils.CombinePath(RootPath, "BuildTools/Tools/BuildPackageData.json");
            }
        }

        #endregion

        /// <summary>
        /// Runs once, before the first access to any static field, property or method of PathUtils.
        /// Reading a const such as AssetsName is compiled in place and does not trigger it. C# runs
        /// the static field initializers, such as AfficheFileName = "affiche.json", before this
        /// body, so the file-name fields already hold their literals here. If any step throws, the
        /// runtime raises a TypeInitializationException, and the whole class stays unusable for the
        /// rest of the process.
        /// </summary>
        static PathUtils()
        {
            // Must come first: TempPath, GameRecordPath, SharePath and ArchivePath are all derived
            // from it below.
            PersistentDataPath = Application.persistentDataPath;
            // Only computed; the temp folder is not created here.
            TempPath = CombinePath(PersistentDataPath, "temp");
            GameRecordPath = CombinePath(PersistentDataPath, "GameRecord");
            SharePath = CombinePath(PersistentDataPath, "Share");
            // Unity's data folder, which in the editor is the project's Assets folder. RootPath
            // and the Resources conversions all depend on this value.
            AssetsPath = Application.dataPath;
            StreamingAssetsPath = Application.dataPath + "!assets";
            // The trailing separator makes the value a true prefix, so
            // GetStreamingAssetsBundlePath's Substring leaves a relative remainder without a
            // leading separator.
            StreamingAssetsWWWPath = Application.streamingAssetsPath + Path.DirectorySeparatorChar;
            // Resources-relative rather than absolute: "Bytes/PublicTableData.bytes". The client,
            // language and all-config paths below follow the same form.
            PublicTableFileResourcePath = CombinePath(BytesResourcePath, "PublicTableData.bytes");
            ClientTableFileResourcePath = CombinePath(BytesResourcePath, "ClientTableData.bytes");
            LanguageTableFileResourcePath = CombinePath(BytesResourcePath, "LanguageTableData.bytes");
            AllConfigFileResourcePath = CombinePath(BytesResourcePath, "AllConfigData.bytes");
            // Every archive file path below depends on ArchivePath, so it has to be assigned
            // before them.
            ArchivePath = CombinePath(PersistentDataPath, "archive");
            // Lives at the root of ArchivePath, not in the per-version folder, so it stays in the
            // same place when the version string changes.
            PatchVersionPath = CombinePath(ArchivePath, PatchVersionName);
            // Ensures ArchivePath exists on disk, creating missing parent folders, before any
            // archive file path is used. This is the only folder the constructor creates; an I/O
            // failure here aborts type initialisation.
            DirectoryCreate(ArchivePath, true);
            // Per-version download folder ArchivePath/<version>, not created here. The per-version
            // files below reuse the same version segment, so they fall inside this folder.
            DownloadArchivePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion());
            AppInfoFilePath = CombinePath(ArchivePath, AppInfoName);
            // Uses the current value of the mutable AfficheFileName. Later changes to that name do
            // not update this path.
            AfficheFilePath = CombinePath(ArchivePath, AfficheFileName);
            AfficheAfterLoginFilePath = CombinePath(ArchivePath, AfficheAfterLoginFileName);
            // The only archive path that SetServerList recomputes at run time.
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);
            // Three-part CombinePath: "ArchivePath/" + "<version>/" + "updatetable.bytes". Middle
            // parts get a trailing slash, and the last part is appended as is.
            UpdateTableDataPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateTableDataName);
            UpdateConfigPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateConfigName);
            InjectFixCodePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), InjectFixCodeName);
            // The idiom folders are placed directly in ArchivePath and shared across versions;
            // none of them is created here.
            IdiomFolderPath = CombinePath(ArchivePath, IdiomFolderName);
            IdiomExplainFolderPath = CombinePath(ArchivePath, IdiomExplainFolderName);
            IdiomDictionariesFolderPath = CombinePath(ArchivePath, IdiomDictionariesName);
            IdiomXiuLianDictionariesFolderPath = CombinePath(ArchivePath, IdiomXiuLianDictionariesName);
            IdiomXiuLianFolderPath = CombinePath(ArchivePath, IdiomXiuLianName);
            IdiomPoemFolderPath = CombinePath(ArchivePath, IdiomPoemName);
            // Logs the resolved appinfo path once, at initialisation, for diagnostics.
            LogManager.Log("AppInfoFilePath:" + AppInfoFilePath);
        }

        #region 路径转换

        /// <summary>
        /// Converts an asset path to an absolute disk path and keeps the extension.
        /// "Assets/Resources/UI/Atlases/A.png" becomes the resource part "UI/Atlases/A.png", then
        /// AssetsPath + "/Resources/UI/Atlases/A.png". An asset path outside Assets/Resources
        /// yields an empty resource part, and the result degrades to AssetsPath + "/Resources/".
        /// </summary>
        public static string GetFullPathFromAssetPathWithExtension(string assetPath)
        {
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPathWithExtension(assetPath));
        }

        /// <summary>
        /// Same as the method above, but the extension is removed first, so
        /// "Assets/Resources/UI/Atlases/A.png" becomes AssetsPath + "/Resources/UI/Atlases/A".
        /// </summary>
        public static string GetFullPathFromAssetPath(string assetPath)
        {
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPath(assetPath));
        }

        public static string GetFullPathFromResourcePath(string resourcePath)
        {
            // The middle part "Resources" receives a trailing slash and the last part does not, so
            // "Prefabs/UIs/LoadingView" gives AssetsPath + "/Resources/Prefabs/UIs/LoadingView".
            return CombinePath(AssetsPath, ResourcesName, resourcePath);
        }

        public static string GetResourcePathFromFullPath(string fileFullPath)
        {
            // Makes the path relative to the Resources folder on disk. The result carries the file
            // extension, and for a file outside Resources it contains "../" segments.
            return MakeRelativePath(CombinePath(AssetsPath, ResourcesName), fileFullPath);
        }

        public static string GetAssetPathFromFullPath(string fileFullPath)
        {
            // Prefixes "Assets/" to the path relative to AssetsPath. An empty or null input makes
            // MakeRelativePath return empty, so the result is just "Assets/".
            return CombinePath(AssetsName, MakeRelativePath(AssetsPath, fileFullPath));
        }

        public static string GetPatchBundleKeyFromAssetPath(string assetPath)
        {
            // Flattens a path into a single lower-case key: "Assets/Resources/UI/A.png" becomes
            // "assets_resources_ui_a.png". Both slash kinds map to "_" and surrounding whitespace
            // is trimmed. It produces the same result as PathToNameString.
            return assetPath.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        public static string GetAssetPathFromPatchBundleKey(string patchBundleKey)
        {
            // Turns every "_" back into "/", so it only inverts keys whose source path had no
            // underscores; "Prefabs/Ui_Fx" keys to "prefabs_ui_fx" and comes back as
            // "prefabs/ui/fx". Letter case is not restored.
            return patchBundleKey.Replace("_", "/");
        }

        public static string GetArchivePathFromAssetPath(string assetPath)
        {
            // Lowercases the whole result, including the DownloadArchivePath prefix. Callers that
            // compare it with a path from GetFullPathFromArchivePath must account for that, since
            // that method does not lowercase.
            return CombinePath(DownloadArchivePath, assetPath).ToLower();
        }

        public static string GetResourcePathFromAssetPath(string assetPath)
        {
            // Anything not starting with "Assets/Resources" yields an empty string rather than
            // null, so callers test with String.IsNullOrEmpty.
            if (!assetPath.StartsWith(ResourcesAssetPath))
                return String.Empty;

            // Removes the extension, then the 16-character "Assets/Resources" prefix, then the
            // leading slash. "Assets/Resources/Prefabs/UIs/LoadingView.prefab" becomes
            // "Prefabs/UIs/LoadingView".
            return Path.ChangeExtension(assetPath, null).Substring(ResourcesAssetPath.Length).TrimStart('/');
        }

        public static string GetResourcePathFromAssetPathWithExtension(string assetPath)
        {
            if (!assetPath.StartsWith(ResourcesAssetPath))
                return String.Empty;

            // Same prefix removal without changing the extension: "Assets/Resources/Bytes/A.bytes"
            // becomes "Bytes/A.bytes".
            return assetPath.Substring(ResourcesAssetPath.Length).TrimStart('/');
        }

        public static string GetAssetPathFromResourcePath(string resourcePath)
        {
            // Inverse of the method above: "Prefabs/UIs/LoadingView" becomes
            // "Assets/Resources/Prefabs/UIs/LoadingView". Whatever extension the input has is
            // carried through unchanged.
            return CombinePath(ResourcesAssetPath, resourcePath);
        }

        public static string GetPrefabPathFromResourcePath(string resourcePath)
        {
            // Returns an empty string for paths outside the Prefabs folder.
            if (!resourcePath.StartsWith(PrefabsResourcePath))
                return String.Empty;

            // Removes the extension, then the 7-character "Prefabs" prefix, then the leading
            // slash. "Prefabs/UIs/LoadingView.prefab" becomes "UIs/LoadingView", so paths with and
            // without ".prefab" reduce to the same key.
            return Path.ChangeExtension(resourcePath, null).Substring(PrefabsResourcePath.Length).TrimStart('/');
        }

        public static string GetResourcePathFromPrefabPath(string prefabPath)
        {
            // Prepends "Prefabs/". It does not restore an extension that
            // GetPrefabPathFromResourcePath removed.
            return CombinePath(PrefabsResourcePath, prefabPath);
        }

        public static string GetResourcePathFromAudioPath(string audioPath)
        {
            // Prepends "Audios/" to a name relative to the audio folder: "bgm/main" becomes
            // "Audios/bgm/main".
            return CombinePath(AudiosResourcePath, audioPath);
        }

        /// <summary>
        /// 若StreamingAssets下的文件已有下载的更新版本，返回其路径
        /// </summary>
        public static string GetStreamingAssetsBundlePath(string filePath)
        {
            // Paths outside StreamingAssets are returned unchanged, because no archive copy is
            // looked up for them.
            if (!filePath.StartsWith(StreamingAssetsWWWPath))
                return filePath;

            // Rebuilds the project-style asset path, for example remainder "bundles/ui.ab" becomes
            // "Assets/StreamingAssets/bundles/ui.ab". This matches the asset-path form that
            // GetArchivePathFromAssetPath expects.
            string assetPath = CombinePath(AssetsName, StreamingAssetsName, filePath.Substring(StreamingAssetsWWWPath.Length)).TrimStart('/');
            // Maps to the lower-case per-version archive location, such as DownloadArchivePath +
            // "/assets/streamingassets/bundles/ui.ab".
            string archivePath = GetArchivePathFromAssetPath(assetPath);
            // A downloaded copy wins only if it exists on disk at the moment of the call;
            // otherwise the original StreamingAssets path is returned.
            return File.Exists(archivePath) ? archivePath : filePath;
        }

        public static string GetFullPathFromArchivePath(string fileArchivePath)
        {
            // Prefixes DownloadArchivePath and keeps the input's case, unlike
            // GetArchivePathFromAssetPath.
            return CombinePath(DownloadArchivePath, fileArchivePath);
        }

        public static string GetArchivePathFromFullPath(string fileFullPath)
        {
            // Returns an empty string for paths outside DownloadArchivePath.
            if (!fileFullPath.StartsWith(DownloadArchivePath))
                return String.Empty;

            // Removes the prefix and then the separator that follows it: DownloadArchivePath +
            // "/a/b.bytes" becomes "a/b.bytes".
            return fileFullPath.Substring(DownloadArchivePath.Length).TrimStart('/');
        }

        #endregion

        #region 文件夹操作

        /// <summary>
        /// Returns early when the folder already exists; otherwise the DirectoryInfo overload
        /// creates it.
        /// </summary>
        public static void DirectoryCreate(string dirName, bool recursive = true)
        {
            if (Directory.Exists(dirName))
                return;

            DirectoryCreate(new DirectoryInfo(dirName), recursive);
        }

        public static void DirectoryCreate(DirectoryInfo dirInfo, bool recursive = true)
        {
            if (dirInfo.Exists)
                return;

            // With recursive set, this walks upward until it reaches an existing ancestor or the
            // root, then creates the folders from the top down as the calls unwind.
            if (recursive && dirInfo.Parent != null && !dirInfo.Parent.Exists)
                DirectoryCreate(dirInfo.Parent, true);

            dirInfo.Create();
        }

        /// <summary>
        /// Copies the source into the destination, then deletes the source. If the copy throws, the
        /// exception propagates before the delete, and the source is left in place.
        /// </summary>
        public static void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
                return;

            // Because DirectoryCopy enumerates files only, empty subfolders of the source are not
            // reproduced at the destination, even though the following delete removes them.
            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName, true);
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName))
                return;

            // Only the top-level destination folder is created here; nested destination folders
            // depend on FileUtils.FileCopy.
            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);

            // Enumerates all files recursively as absolute paths; GetFilesInDirectory returns an
            // empty list if the source is not a directory.
            foreach (string sourceFile in GetFilesInDirectory(sourceDirName, "*", true))
            {
                // The relative path keeps the subfolder structure, so "src/a/b.txt" copies to
                // "dst/a/b.txt".
                string relativePath = MakeRelativePath(sourceDirName, sourceFile);
                string destFile = CombinePath(destDirName, relativePath);
                FileUtils.FileCopy(sourceFile, destFile);
            }
        }

        public static void DirectoryDelete(string dirName, bool recursive = true)
        {
            if (!Directory.Exists(dirName))
                return;

            // Subfolders are emptied and removed first, depth first, so the Directory.Delete at
            // the end sees an empty folder. Without recursive, a folder that has subfolders makes
            // that final call throw an IOException.
            if (recursive)
            {
                foreach (string subDirectory in Directory.GetDirectories(dirName))
                    DirectoryDelete(subDirectory, recursive);
            }

            foreach (string file in Directory.GetFiles(dirName))
            {
                FileAttributes attributes = File.GetAttributes(file);
                // The read-only bit is confirmed set, so XOR clears exactly that bit and keeps
                // other attributes such as Hidden. File.Delete would fail on a read-only file.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
                File.Delete(file);
            }

            Directory.Delete(dirName);
        }

        /// <summary>
        /// Deletes only the files directly in dirName that match the pattern. Subfolders and the
        /// folder itself stay, and a missing folder is a no-op.
        /// </summary>
        public static void DirectoryDeleteOnlyFiles(string dirName, string pattern = "*")
        {
            if (!Directory.Exists(dirName))
                return;

            foreach (string file in Directory.GetFiles(dirName, pattern))
            {
                FileAttributes attributes = File.GetAttributes(file);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
                File.Delete(file);
            }
        }

        /// <summary>
        /// A missing path or a path that is not a folder is logged as an error and yields an empty
        /// list, never null.
        /// </summary>
        public static List<string> GetFilesInDirectory(string dirName, string pattern = "*", bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }

            return GetFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        public static List<string> GetFilesInDirectories(string[] dirNames, string pattern = "*", bool recursive = true)
        {
            // Null or empty input gives an empty list without logging.
            if (dirNames == null || dirNames.Length == 0)
                return new List<string>();

            DirectoryInfo[] directoryInfos = new DirectoryInfo[dirNames.Length];
            for (int i = 0; i < dirNames.Length; i++)
            {
                // Every name is validated before any listing starts. A single non-folder makes the
                // whole call return an empty list, even if other entries are valid.
                if (!IsDirectory(dirNames[i]))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", dirNames[i]);
                    return new List<string>();
                }
                directoryInfos[i] = new DirectoryInfo(dirNames[i]);
            }

            return GetFilesInDirectories(directoryInfos, pattern, recursive);
        }

        public static List<string> GetFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool recursive = true)
        {
            // Same directory check as the string overload, so this overload is safe to call
            // directly with an arbitrary DirectoryInfo.
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }

            List<string> files = new List<string>();
            if (!directoryInfo.Exists && pattern.Trim() == String.Empty)
                return files;

            // An exception from GetFiles, such as an invalid pattern or denied access, is logged,
            // and the method continues with whatever was collected so far.
            try
            {
                foreach (FileInfo fileInfo in directoryInfo.GetFiles(pattern))
                    files.Add(fileInfo.FullName);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            if (!recursive)
                return files;

            // Recurses into each child folder with the same pattern. This GetDirectories call is
            // outside the try, so an exception while listing subfolders propagates to the caller.
            foreach (DirectoryInfo childDirectory in directoryInfo.GetDirectories())
                files.AddRange(GetFilesInDirectory(childDirectory, pattern, true));

            return files;
        }

        /// <summary>
        /// Unlike the string-array overload, which checks everything first, this one checks as it
        /// goes.
        /// </summary>
        public static List<string> GetFilesInDirectories(DirectoryInfo[] directoryInfos, string pattern, bool recursive = true)
        {
            List<string> files = new List<string>();
            foreach (DirectoryInfo directoryInfo in directoryInfos)
            {
                if (!IsDirectory(directoryInfo.FullName))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                    // On the first non-folder entry it logs and stops the loop. Files already
                    // collected from earlier entries are returned, and later entries are skipped.
                    break;
                }

                if (!directoryInfo.Exists && pattern.Trim() == String.Empty)
                    continue;

                try
                {
                    foreach (FileInfo fileInfo in directoryInfo.GetFiles(pattern))
                        files.Add(fileInfo.FullName);
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }

                if (recursive)
                {
                    foreach (DirectoryInfo childDirectory in directoryInfo.GetDirectories())
                        files.AddRange(GetFilesInDirectory(childDirectory, pattern, true));
                }
            }
            return files;
        }

        /// <summary>
        /// A non-folder path is logged and yields an empty list, as in GetFilesInDirectory.
        /// </summary>
        public static List<string> GetMultiFilesInDirectory(string dirName, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }

            return GetMultiFilesInDirectory(new DirectoryInfo(dirName), patterns, recursive);
        }

        public static List<string> GetMultiFilesInDirectory(DirectoryInfo directoryInfo, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }

            List<string> files = new List<string>();
            // Runs one full listing per pattern and concatenates the results. A file that matches
            // two patterns, such as "*.png" and "a*", appears twice, and the order follows the
            // patterns array.
            foreach (string pattern in patterns)
                files.AddRange(GetFilesInDirectory(directoryInfo, pattern, recursive));
            return files;
        }

        /// <summary>
        /// Forwards to the DirectoryInfo overload after the same directory check and logging.
        /// </summary>
        public static void DeleteFilesInDirectory(string dirName, string pattern, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", dirName);
                return;
            }

            DeleteFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        public static void DeleteFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool isRecursion = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return;
            }

            // An empty or whitespace-only pattern deletes nothing, so a blank pattern cannot turn
            // into a delete-everything call.
            if (!directoryInfo.Exists || pattern.Trim() == String.Empty)
                return;

            try
            {
                // A failure while deleting is logged and stops deletion in this folder; the
                // recursion below still runs for the subfolders.
                foreach (FileInfo fileInfo in directoryInfo.GetFiles(pattern))
                    fileInfo.Delete();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            if (!isRecursion)
                return;

            // Applies the same pattern in every subfolder. Folders themselves are never removed,
            // only matching files.
            foreach (DirectoryInfo childDirectory in directoryInfo.GetDirectories())
                DeleteFilesInDirectory(childDirectory, pattern, true);
        }

        public static bool IsDirectory(string path)
        {
            // Short-circuit evaluation means File.GetAttributes is only called when the path
            // exists, so a missing path returns false instead of throwing.
            return Directory.Exists(path) && (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        public static bool IsEmptyDirectory(string path)
        {
            // True for a missing path, for a file path, and for a folder tree that holds no files
            // at any depth. A tree with only empty subfolders therefore counts as empty.
            return !IsDirectory(path) || GetFilesInDirectory(path, "*", true).Count <= 0;
        }

        #endregion

        #region 路径字符串处理

        /// <summary>
        /// 计算从fromPath到toPath的相对路径
        /// </summary>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            // Null or empty arguments yield an empty string.
            if (String.IsNullOrEmpty(fromPath) || String.IsNullOrEmpty(toPath))
                return String.Empty;

            // GetFullPath makes the path absolute, which the Uri constructors below require. If
            // the path is not an existing folder, its parent directory is used as the base.
            string fromDirectory = Path.GetFullPath(fromPath);
            if (!IsDirectory(fromDirectory))
                fromDirectory = Path.GetDirectoryName(fromDirectory);

            // The same reduction is applied to the target: anything that is not an existing folder
            // is treated as a file, and only its directory takes part in the Uri math.
            string toDirectory = Path.GetFullPath(toPath);
            if (!IsDirectory(toDirectory))
                toDirectory = Path.GetDirectoryName(toDirectory);

            if (fromDirectory == null || toDirectory == null)
                return String.Empty;

            string relativePath;
            // When both sides reduce to the same folder, the answer is just the target's file
            // name. For example, from "/p/Assets/Resources" to "/p/Assets/Resources/A.prefab"
            // gives "A.prefab".
            if (new Uri(fromDirectory) == new Uri(toDirectory))
            {
                relativePath = Path.GetFileName(toPath);
            }
            else
            {
                // Appending "/." makes the Uri normalise to a folder ending in a slash, so
                // MakeRelativeUri measures from inside fromDirectory. Without it, the last segment
                // would be treated as a file name and the result would be one level off.
                Uri fromUri = new Uri(CombinePath(fromDirectory, "."));
                Uri toUri = new Uri(toDirectory);
                // MakeRelativeUri escapes characters such as spaces as "%20"; unescaping restores
                // them. From "/p/Assets/Resources" to folder "/p/Assets/Resources/Prefabs/UIs"
                // yields "Prefabs/UIs".
                relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());
                relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // For a file target the file name is added back, so the example becomes
                // "Prefabs/UIs/X.prefab". CombinePath also turns any backslashes from the Replace
                // above back into "/".
                if (!IsDirectory(toPath))
                    relativePath = CombinePath(relativePath, Path.GetFileName(toPath));
            }
            return relativePath;
        }

        /// <summary>
        /// 以"/"拼接路径
        /// </summary>
        public static string CombinePath(params string[] paths)
        {
            // An empty argument list logs an error and returns an empty string. A null element is
            // not guarded, and calling Replace on it throws NullReferenceException.
            if (paths.Length == 0)
            {
                LogManager.LogError("CombinePath paths is empty");
                return String.Empty;
            }

            const string separator = "/";
            // Only the first part keeps a leading slash, so absolute Unix paths stay absolute. It
            // always gets a trailing "/", which means a single-part call such as CombinePath("a")
            // returns "a/".
            string firstPath = paths[0].Replace("\\", separator);
            if (!firstPath.EndsWith(separator))
                firstPath += separator;

            StringBuilder builder = new StringBuilder();
            builder.Append(firstPath);
            for (int i = 1; i < paths.Length; i++)
            {
                string part = paths[i].Replace("\\", separator);
                // Only one leading slash is stripped, so "base/" + "//x" gives "base//x".
                if (part.StartsWith(separator))
                    part = part.Substring(1);
                // Middle parts get a trailing slash and the last part never does. CombinePath("A",
                // "b\\c", "d.txt") gives "A/b/c/d.txt", and an empty last part leaves the result
                // ending in "/".
                if (i != paths.Length - 1 && !part.EndsWith(separator))
                    part += separator;
                builder.Append(part);
            }
            return builder.ToString();
        }

        public static string GetPathWithoutExtension(string path)
        {
            if (String.IsNullOrEmpty(path))
                return path;

            int pointIndex = path.LastIndexOf('.');
            // The extension is cut only when the last '.' lies after the last
            // StringUtils.DivideChar or StringUtils.RightDiagonalChar in the path. A dot-free
            // string comes back unchanged, and "archive.tar.gz" gives "archive.tar" as long as
            // neither char occurs after the last dot.
            if (pointIndex < 0 || pointIndex < path.LastIndexOfAny(new[] { StringUtils.DivideChar, StringUtils.RightDiagonalChar }))
                return path;

            return path.Substring(0, pointIndex);
        }

        public static string GetExtensionWithoutPoint(string name)
        {
            // Path.GetExtension returns ".png" for "a.png", an empty string when there is no
            // extension, and null for null input. The empty and null cases are returned as they
            // are.
            string extension = Path.GetExtension(name);
            if (String.IsNullOrEmpty(extension) || extension[0] != '.')
                return extension;

            // Removes the dot: ".png" becomes "png".
            return extension.Substring(1);
        }

        public static string GetExtensionWithPoint(string name)
        {
            // Null or empty names are returned unchanged.
            if (String.IsNullOrEmpty(name))
                return name;

            string extension = Path.GetExtension(name);
            // Path.GetExtension already includes the leading dot, so for "a.png" the result is
            // ".png", and for "a" it is the empty string.
            if (!String.IsNullOrEmpty(extension) && !extension.StartsWith("."))
                return StringUtils.LinkText(".", extension);

            return extension;
        }

        public static string PathToNameString(string pathString)
        {
            // Same flattening as GetPatchBundleKeyFromAssetPath: slashes of either kind become
            // "_", whitespace is trimmed, and the result is lowercased.
            return pathString.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        #endregion

        /// <summary>
        /// 删除Unity文件夹及其meta文件
        /// </summary>
        public static void DeleteUnityDirectory(string path)
        {
            // Deletes the folder tree first, then the sibling Unity ".meta" file. The path must
            // not end in a separator, because "Assets/Foo" pairs with "Assets/Foo.meta" while
            // "Assets/Foo/" would look for "Assets/Foo/.meta".
            DirectoryDelete(path, true);
            FileUtils.FileDelete(path + ".meta");
        }

        public static DirectoryInfo[] GetChildDirectorys(string path)
        {
            // Returns only the immediate child folders. Unlike the listing helpers above, it does
            // not check the path first, so DirectoryInfo.GetDirectories throws
            // DirectoryNotFoundException for a missing folder.
            return new DirectoryInfo(path).GetDirectories();
        }

        public static void SetServerList(string serverList)
        {
            // Overwrites the shared file name for the rest of the process. Callers that read
            // ServerListFileName later see the new value.
            ServerListFileName = serverList;
            // Recomputes the absolute path from the new name. ArchivePath is readonly and already
            // created, so only the file part changes, for example ArchivePath + "/" + serverList.
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);
        }
    }
}
