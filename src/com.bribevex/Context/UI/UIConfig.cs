/*
 * Describes how each UI screen is configured and found. UIConfig is a serialized table of UIData
 * entries keyed by the text of a UIDefine.Name. Each UIData keeps its settings as strings and
 * parses them into enums on every property read, falling back to a default when parsing fails.
 * UIDefine lists the screen names and binds most of them to a view class through NameDefineDict;
 * TypeNameDict is the reverse lookup from view class to name, built lazily. UILoadState bundles
 * what belongs to one screen being loaded, and its DoDispose tears down the view.
 */
using System;
using System.Collections.Generic;
using Wintellect.PowerCollections;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// Holds every UIData entry in one serialized dictionary. Callers add entries with Add and read
    /// them with Find or Foreach. Check can then be called to log entries whose key and UIName
    /// disagree.
    /// </summary>
    [Serializable]
    public class UIConfig : JsonData
    {
        public enum CameraFieldOfView
        {
            TelePhoto = 10,//"长焦"
            WideAngle = 45//"广角"
        }

        /// <summary>
        /// Each value is a cache time in seconds, except two: Manual (-1), which its comment marks
        /// as destroyed at the next check, and Cache999, which its comment marks as unlimited.
        /// </summary>
        public enum CacheType
        {
            Manual = -1,   // 手动缓存: 下一次检查时就销毁
            Cache0 = 0,    // 不缓存
            Cache1 = 1,    // 缓存1秒
            Cache30 = 30,  // 缓存30秒
            Cache999 = 999 // 缓存无限时间
        }

        /// <summary>
        /// One screen's settings as read from JSON. The enum-valued settings are kept as strings,
        /// so a mistyped string does not stop loading; reading the matching property then just
        /// yields that property's fallback value.
        /// </summary>
        [Serializable]
        public class UIData
        {
            /// <summary>
            /// Parsed from UIName on every read rather than stored. A name that is not a member of
            /// UIDefine.Name yields the enum's invalid value from TypeUtils, and Add then uses that
            /// value's text as the key.
            /// </summary>
            public UIDefine.Name Id
            {
                get
                {
                    return StringUtils.ToEnum<UIDefine.Name>(UIName, TypeUtils.GetEnumInvalid<UIDefine.Name>());
                }
            }

            public UIDefine.OpenType Type
            {
                get
                {
                    return StringUtils.ToEnum<UIDefine.OpenType>(OpenOptionString, TypeUtils.GetEnumInvalid<UIDefine.OpenType>());
                }
            }

            public SortingLayerType SortingLayerType
            {
                get
                {
                    return StringUtils.ToEnum<SortingLayerType>(SortingLayerTypeString, TypeUtils.GetEnumInvalid<SortingLayerType>());
                }
            }

            /// <summary>
            /// Unlike Id, Type and SortingLayerType, which fall back to an invalid value, a failed
            /// parse here yields WideAngle.
            /// </summary>
            public CameraFieldOfView UI3DCameraFieldOfView
            {
                get
                {
                    return StringUtils.ToEnum<CameraFieldOfView>(UI3DCameraFieldOfViewString, CameraFieldOfView.WideAngle);
                }
            }

            /// <summary>
            /// Falls back to Cache0 when CacheTypeString is empty or does not parse.
            /// </summary>
            public CacheType CacheType
            {
                get
                {
                    return StringUtils.ToEnum<CacheType>(CacheTypeString, CacheType.Cache0);
                }
            }

            public string UIName;
            public float AutoHideTime;
            public string OpenOptionString;
            public string PrefabPath;
            public bool IsSortingLayerTypeCustom;
            public string SortingLayerTypeString;
            public string UI3DCameraFieldOfViewString;

            // 缓存
            public string CacheTypeString;
            public long ExtraCacheTime;
            /// <summary>
            /// Per its comment, each use of the UI adds this many seconds (30) of cache time. Being
            /// a const, it is not stored with the serialized entry.
            /// </summary>
            public const long ExtraCacheTimePerOpen = 30;//每次使用UI会自动增加30s缓存时间
            public bool IsRecyleImmediatelyOnChangeScene;
        }

        /// <summary>
        /// Keys are the text of UIDefine.Name values as produced by Add, not raw UIName strings.
        /// </summary>
        [SerializeField]
        UIDataSerializableDictionary _values = new UIDataSerializableDictionary();
        public int Count
        {
            get
            {
                return _values.Count;
            }
        }

        /// <summary>
        /// The key comes from Id, not from UIName directly. A UIName that parses gives the enum
        /// member's text as the key. Two entries whose UIName does not parse both map to the text
        /// of the invalid value, so they share one key.
        /// </summary>
        public void Add(UIData value)
        {
            _values.Add(value.Id.ToString(), value);
        }

        /// <summary>
        /// Converts with ToString, the same way Add builds its key, so an entry added for a name is
        /// removed by that name.
        /// </summary>
        public void Remove(UIDefine.Name id)
        {
            _values.Remove(id.ToString());
        }

        /// <summary>
        /// Removes by the raw key, for keys that may not parse as a UIDefine.Name.
        /// </summary>
        public void Remove(string idString)
        {
            _values.Remove(idString);
        }

        /// <summary>
        /// Visits the entries in the dictionary's own order and stops as soon as doAction returns
        /// false. A callback must return true to keep going.
        /// </summary>
        public void Foreach(Func<string, UIData, bool> doAction)
        {
            foreach (var dictItem in _values)
            {
                if (false == doAction(dictItem.Key, dictItem.Value))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// When no entry has this key, logs an error with the id and returns null, so callers must
        /// check the result before use.
        /// </summary>
        public UIData Find(UIDefine.Name id)
        {
            UIData ret;
            if (_values.TryGetValue(id.ToString(), out ret) == false)
            {
                LogManager.LogError("找不到配置", id);
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Only logs and never repairs. Each entry is tested in turn for an empty key with a null
        /// value, an empty key, a null value, and last a key that differs from UIName ignoring
        /// case. The order matters because the later tests read dictItem.Value.UIName and would
        /// throw on a null value. For example, key "Login" with UIName "login" passes, while
        /// "Login" with "LoginX" is logged.
        /// </summary>
        public void Check()
        {
            foreach(var dictItem in _values)
            {
                if(string.IsNullOrEmpty(dictItem.Key) && null == dictItem.Value)
                {
                    LogManager.LogError("Null == Key && Null == Value");
                }
                else if(string.IsNullOrEmpty(dictItem.Key))
                {
                    LogManager.LogError("Null == Key : ", dictItem.Value.UIName);
                }
                else if(null == dictItem.Value)
                {
                    LogManager.LogError("Null == Value : ", dictItem.Key);
                }
                else if(string.Compare(dictItem.Key, dictItem.Value.UIName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    LogManager.LogError("Key != Value : ", dictItem.Key, ", ", dictItem.Value.UIName);
                }
            }
        }
        /// <summary>
        /// Empty subclass that fixes the generic arguments, giving the serializer a concrete,
        /// non-generic type to store in _values.
        /// </summary>
        [Serializable]
        public class UIDataSerializableDictionary : QuickSerializableSortedDictionary<string, UIData>
        {
        }
    }

    /// <summary>
    /// Shared definitions for the UI system: the screen names, the open modes, and the table that
    /// binds names to view classes.
    /// </summary>
    public static class UIDefine
    {
        //对应key 必须为UIID的名字 添加新UI要在这里加一下
        public enum Name
        {
            BeginnerGuide,                  // 新手引导
            CreateHuman,                    // 创建角色
            ChipMain,                       // 颜团
            HallMain,                       // 大厅
            AntiAddiction,                  // 累计游戏一段时间的提示
            BallMain,                       // 球球游戏: 游戏界面
            BallEnd,                        // 球球游戏: 游戏结束
            BallGeXingHua,                  // 球球游戏: 个性化
            BallLevelUp,                    // 球球游戏: 过级
            BallTable,                      // 球球游戏: 排行榜
            BallRestart,                    // 球球游戏: 再来一局
            BallGetSomethingSuccess,        // 球球游戏: 获得成功
            PrivateAgreement,               // 隐私协议
            Setting,                        // 设置
            Turntable,                      // 球球游戏: 转盘
            RealNameAuthentication,         // 实名认证
            RedPacketTiXianJiLu,            // 球球游戏: 提现记录
            RedPacketTiXian,                // 球球游戏: 提现
            LanguageSwitch,                 // 切换语言
            Login,                          // 登陆界面
            LoginChooseServer,              // 选择登陆服务器
            MessageBox,                     // 提示框
            MessageBox1,                    // 提示框1
            MessageBox2,                    // 提示框2
            MessageBox3,                    // 提示框3
            MessageTextBox,                 // 文本输入提示框                                
            MessageBoxBuy,                  // 购买物品提示框
            MessageBoxConnection,           // 网络连接中的提示框
            SceneLoading,                   // 场景加载界面
            NewerAwardRecord,               // 新人奖提现记录
            NewerAwardMain,                 // 新人奖主界面
            ServerGift,                     // 新功能上线礼包
            MoneyMain,                      // 狂摇筹码
            EditorBuilder,                  // 打包界面
            /// <summary>
            /// Four members declared on one line. Each has its own entry in NameDefineDict.
            /// </summary>
            Dividend, AdScrp, DividendScrp, GetXingScrp, // 分红
        }

        public enum OpenType
        {
            FullScreen,//全屏
            PopUp,//弹窗
        }

        /// <summary>
        /// Maps a screen name to its view class. The GameObject half of every pair is null here.
        /// Not every Name has an entry: BeginnerGuide, CreateHuman, HallMain, LanguageSwitch,
        /// LoginChooseServer and EditorBuilder have none, so a lookup for them finds nothing.
        /// TypeNameDict copies this table once, so any later change to it is not seen there.
        /// </summary>
        public static readonly System.Collections.Generic.IDictionary<Name, KeyValuePair<System.Type, UnityEngine.GameObject>> NameDefineDict = new Dictionary<Name, KeyValuePair<System.Type, UnityEngine.GameObject>>()
        {
            {
                Name.AntiAddiction,
                new KeyValuePair<Type, GameObject>( typeof(Game.Player.AntiAddictionUIView), null)
            },
            {
                Name.RealNameAuthentication,
                new KeyValuePair<Type, GameObject>( typeof(Game.Player.RealNameAuthenticationUIView), null)
            },
            {
                Name.ChipMain,
                new KeyValuePair<Type, GameObject>( typeof(Game.Activity.ChipMainUIView), null)
            },
            {
                Name.Login,
                new KeyValuePair<Type, GameObject>( typeof(Game.Login.LoginUIView), null)
            },
            {
                Name.BallMain,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallMainUIView), null)
            },
            {
                Name.BallEnd,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallEndUIView), null)
            },
            {
                Name.BallGeXingHua,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallGeXingHuaUIView), null)
            },
            {
                Name.BallLevelUp,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallLevelUpUIView), null)
            },
            {
                Name.BallTable,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallTableUIView), null)
            },
            {
                Name.BallRestart,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallRestartUIView), null)
            },
            {
                Name.BallGetSomethingSuccess,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.BallGetSomethingSuccessUIView), null)
            },
            {
                Name.PrivateAgreement,
                new KeyValuePair<Type, GameObject>( typeof(Game.Player.PrivateAgreementUIView), null)
            },
            {
                Name.RedPacketTiXianJiLu,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.RedPacketTiXianJiLuUIView), null)
            },
            {
                Name.RedPacketTiXian,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.RedPacketTiXianUIView), null)
            },
            {
                Name.Setting,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.SettingUIView), null)
            },
            {
                Name.Turntable,
                new KeyValuePair<Type, GameObject>( typeof(Game.Ball.TurntableUIView), null)
            },
            {
                Name.MessageBox,
                new KeyValuePair<Type, GameObject>( typeof(MessageBoxUIView), null)
            },
            {
                Name.MessageBox1,
                new KeyValuePair<Type, GameObject>( typeof(MessageBox1UIView), null)
            },
            {
                Name.MessageBox2,
                new KeyValuePair<Type, GameObject>( typeof(MessageBox2UIView), null)
            },
            {
                Name.MessageBox3,
                new KeyValuePair<Type, GameObject>( typeof(MessageBox3UIView), null)
            },
            {
                Name.MessageTextBox,
                new KeyValuePair<Type, GameObject>( typeof(MessageTextBoxUIView), null)
            },
            {
                Name.MessageBoxBuy,
                new KeyValuePair<Type, GameObject>( typeof(MessageBoxBuyUIView), null)
            },
            {
                Name.MessageBoxConnection,
                new KeyValuePair<Type, GameObject>( typeof(MessageBoxConnectionUIView), null)
            },
            {
                Name.SceneLoading,
                new KeyValuePair<Type, GameObject>( typeof(Game.Scene.SceneLoadingUIView), null)
            },
            {
                Name.NewerAwardRecord,
                new KeyValuePair<Type, GameObject>( typeof(com.bribevex.Activity.NewerAwardRecordUIView), null)
            },
            {
                Name.NewerAwardMain,
                new KeyValuePair<Type, GameObject>( typeof(com.bribevex.Activity.NewerAwardUIView), null)
            },
            {
                Name.ServerGift,
                new KeyValuePair<Type, GameObject>( typeof(com.bribevex.Activity.ServerGiftUIView), null)
            },
            {
                Name.MoneyMain,
                new KeyValuePair<Type, GameObject>( typeof(Game.Activity.MoneyMainUIView), null)
            },
            { Name.Dividend, new KeyValuePair<Type, GameObject>(typeof(com.bribevex.Activity.DividendUIView), null) },
            { Name.AdScrp, new KeyValuePair<Type, GameObject>(typeof(com.bribevex.Activity.AdScrpUIView), null) },
            { Name.DividendScrp, new KeyValuePair<Type, GameObject>(typeof(com.bribevex.Activity.DividendScrpUIView), null) },
            { Name.GetXingScrp, new KeyValuePair<Type, GameObject>(typeof(com.bribevex.Activity.GetXingScrpUIView), null) },
        };

        /// <summary>
        /// Backing cache for TypeNameDict; it stays null until the first read.
        /// </summary>
        static IDictionary<Type, Name> _typeNameDict = null;
        public static IDictionary<Type, Name> TypeNameDict
        {
            get
            {
                // Built on the first read and reused afterwards, so it reflects NameDefineDict as
                // it stood at that moment.
                if (_typeNameDict != null)
                    return _typeNameDict;

                _typeNameDict = new Dictionary<Type, Name>();
                foreach (var item in NameDefineDict)
                {
                    // Two names bound to the same view class would clash as keys here. The later
                    // one enumerated is logged by its type and skipped, so the first one
                    // enumerated wins.
                    if (_typeNameDict.ContainsKey(item.Value.Key))
                    {
                        LogManager.LogError(item.Value.Key);
                        continue;
                    }
                    _typeNameDict.Add(item.Value.Key, item.Key);
                }
                return _typeNameDict;
            }
        }
    }

    /// <summary>
    /// Tracks one screen from loading to disposal: its name, its config entry, the view once it
    /// exists, and the resource loader used for it.
    /// </summary>
    public class UILoadState
    {
        public UIDefine.Name UIName;
        public UIConfig.UIData UIData;
        public UIView UIView;
        public AbstractResourceLoader UIResourceLoader;
        /// <summary>
        /// Calls UIView.DestroyUI when a view exists and does nothing otherwise. It neither touches
        /// UIResourceLoader nor clears the fields, so UIView still refers to the destroyed view
        /// afterwards.
        /// </summary>
        public void DoDispose()
        {
            if (null == UIView)
                return;
            UIView.DestroyUI();
        }
    }
}
