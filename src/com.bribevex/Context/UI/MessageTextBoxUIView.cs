/*
 * Shows a scrollable box of help or warning text chosen by a MessageTextBoxType. On show, the type
 * is read from show parameter 0, defaulting to Warning, and mapped through LanguageIds to an id.
 * The localized string for that id is split on '|', and each piece fills one of the
 * WarningTipTexts. Unused text slots are hidden and the content's children are restacked
 * vertically.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using A.Plugins;
using com.bribevex.Common;
using com.bribevex.UI;
using com.bribevex.GameCore;
using strange.extensions.mediation.impl;
using Random = UnityEngine.Random;
using strange.extensions.command.impl;
using DG.Tweening;
using LitJson;
using com.bribevex.SDK;
using strange.extensions.context.api;
using Debug = UnityEngine.Debug;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using UnityEngine.Video;
using UnityEngine.EventSystems;


namespace com.bribevex.Context.UI
{
    public class MessageTextBoxUIView : UIBaseUIView
    {
        #region Field
        [AutoUIInject] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Scroll View/Viewport/Content")] public RectTransform Content;
        [AutoUIInject("Panel/Scroll View/Viewport/Content/WarningTipText?", 0, 2)] public Text[] WarningTipTexts;
        public enum MessageTextBoxType
        {
            CenterCity,//铸造
            Warning,//提示
            MingJiang_Warning,
            ZhuangJiaConster_Warning,
            BossMaQiNuo_Warning,
            TankZhiHuan,
            NvShen,//女神
            JiFenDuiHuan,//积分兑换
            World,//世界争霸
            YuanShuai,//源帅
            ZhenYing,//阵营
            TeJiZhiHuan,//特技置换
            FanJiZhan,//反击战
            BeiSai,//北赛
            KuaFuSai,//跨服赛
            ZhanDiRanking,//战帝排名 玩法说明
            TuanXiao,//团校 玩法说明
            JiaLiNingGuiZeShuoMing,//佳丽宁 规则说明
            JiaLiNingChanLiangAdd,//佳丽宁 产量加成比例说明
            BattlefieldAdviser,//战略顾问 扣血规则
            QuartetForHegemony,//三组四赛 排行榜规则
        };
        /// <summary>
        /// Every enum member has an entry; CenterCity, YuanShuai and ZhenYing share one id and
        /// therefore show the same text. A new enum member needs an entry here, or SetText logs an
        /// error and leaves the texts as they were.
        /// </summary>
        public static Dictionary<MessageTextBoxType, int> LanguageIds = new Dictionary<MessageTextBoxType, int>
        {
            {MessageTextBoxType.CenterCity, 44025},
            {MessageTextBoxType.Warning, 44007},
            {MessageTextBoxType.MingJiang_Warning, 44008},
            {MessageTextBoxType.ZhuangJiaConster_Warning, 44010},
            {MessageTextBoxType.BossMaQiNuo_Warning, 44009},
            {MessageTextBoxType.TankZhiHuan, 44011},
            {MessageTextBoxType.NvShen, 44015},
            {MessageTextBoxType.JiFenDuiHuan, 44012},
            {MessageTextBoxType.World, 44013},
            {MessageTextBoxType.YuanShuai, 44025},
            {MessageTextBoxType.ZhenYing, 44025},
            {MessageTextBoxType.TeJiZhiHuan, 44017},
            {MessageTextBoxType.FanJiZhan, 44022},
            {MessageTextBoxType.BeiSai, 44018},
            {MessageTextBoxType.KuaFuSai, 44019},
            {MessageTextBoxType.ZhanDiRanking, 44023},
            {MessageTextBoxType.TuanXiao, 44024},
            {MessageTextBoxType.JiaLiNingGuiZeShuoMing, 44026},
            {MessageTextBoxType.JiaLiNingChanLiangAdd, 44027},
            {MessageTextBoxType.BattlefieldAdviser, 44028},
            {MessageTextBoxType.QuartetForHegemony, 44033},
        };
        #endregion Field

        #region Function

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            var type = ShowParams.GetParam(0, MessageTextBoxType.Warning);
            SetText(type);
        }

        /// <summary>
        /// Public, so it can also be called while the box is already open, not only from
        /// InitAfterShow.
        /// </summary>
        public void SetText(MessageTextBoxType type)
        {
            if (!LanguageIds.ContainsKey(type))
            {
                LogManager.LogError("LanguageIds not type: ", type, "  please add!!");
                return;
            }

            // Each '|'-separated piece becomes one line; a string without '|' yields a single
            // piece, so only the first text is shown.
            var strs = LanguageManager.ToContent(LanguageIds[type]).Split('|');

            // With three texts and the string "a|b", texts 0 and 1 get "a" and "b" and text 2 is
            // hidden; pieces beyond the number of texts are dropped.
            for (int i = 0; i < WarningTipTexts.Length; i++)
            {
                if(i < strs.Length)
                {
                    LanguageManager.SetText(WarningTipTexts[i], strs[i]);
                }
                WarningTipTexts[i].gameObject.SetActiveSilent(i < strs.Length);
            }
            // Runs after every text's active state is set, so the sort works on the final set of
            // shown lines.
            RectTransformHelper.SortChildrenPositionVertically(Content, true);
        }

        #endregion Function
    }
}
