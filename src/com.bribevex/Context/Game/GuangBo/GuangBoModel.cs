/*
 * Runs the scrolling broadcast bar. Three lists hold world, single-channel and default messages,
 * and QueuePlayGuangBo chooses one by priority, dispatches its text on GuangBoColumnSignal and
 * starts a countdown whose end chooses the next. PlayGuangBo is the entry point: it checks the
 * scene and the top UI, then schedules the first choice after a delay. StopGuangBo cancels the
 * countdown and hides the column. Task groups and timers are keyed by this object's ToString().
 * Init must run before Clear, because Clear empties the queue that Init creates.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoModel : Singleton<GuangBoModel>, IModelSingleton
    {
        /// <summary>
        /// Seconds per unit of scroll distance; GuangBoCDTime multiplies by it.
        /// </summary>
        const float _speed = 0.01f;
        const int MaxInfosCount = 100;
        /// <summary>
        /// Delay in seconds between PlayGuangBo and the first QueuePlayGuangBo.
        /// </summary>
        const float FirstGuangBoDelayTime = 5f;
        /// <summary>
        /// Extra seconds added to each message's countdown; the column is hidden when the countdown
        /// reaches this value.
        /// </summary>
        const float GuangBoIntervalTime = 3f;

        public Queue<TopNoticeObject> _topNoticeObject;
        public readonly List<GuangBoInfo> DefaultChannelGuangBoInfos = new List<GuangBoInfo>();
        List<GuangBoInfo> SingleChannelGuangBoInfos = new List<GuangBoInfo>();
        List<GuangBoInfo> WorldChannelGuangBoInfos = new List<GuangBoInfo>();

        /// <summary>
        /// Position of the next default message to show; it wraps to 0 at the list's end and is
        /// reset by StopGuangBo.
        /// </summary>
        int _defaultGuangBoInfoIndex;
        /// <summary>
        /// Non-null while a message is on screen; _isPlayingGuangBo reads it.
        /// </summary>
        GuangBoInfo _currentPlayingGuangBoInfo;

        /// <summary>
        /// Rounds the scroll time up to whole seconds, e.g. length 200 gives 200+738=938, times
        /// 0.01 is 9.38, which becomes 10.
        /// </summary>
        public int GuangBoCDTime(int length)
        {
            return Mathf.CeilToInt(GetMoveLength(length) * _speed);
        }

        /// <summary>
        /// Total travel is the text length plus a fixed 738 (688 + 50).
        /// </summary>
        public int GetMoveLength(int length)
        {
            return length + 688 + 50;
        }

        public void Init()
        {
            _topNoticeObject = new Queue<TopNoticeObject>();
        }

        public void Clear()
        {
            DefaultChannelGuangBoInfos.Clear();
            SingleChannelGuangBoInfos.Clear();
            WorldChannelGuangBoInfos.Clear();
            _topNoticeObject.Clear();
            // Clears the client broadcast table data as well; OnHumanLoginBefore reloads it with
            // InitData.
            TableTemplateClientGuangbo.ClearData();
        }

        public void OnLoadData()
        {
            // do noth
        }

        public void OnHumanLoginBefore()
        {
            TableTemplateClientGuangbo.InitData();
        }

        public void OnHumanLogin()
        {
            // do noth
        }

        public void OnHumanLoginAfter()
        {
        }



        public void AfterEnterHallScene()
        {
            // do noth
        }

        public void Tick(float deltaTimeInSecond)
        {

        }

        /// <summary>
        /// Broadcasts are allowed in every scene except login.
        /// </summary>
        bool IsCanGuangBoScene()
        {
            return !(Singleton<com.bribevex.Context.Game.Scene.SceneModel>.Instance.CurrentSceneType == com.bribevex.Common.SceneType.Login);
        }

        #region 添加刷新广播内容

        public void RefreshChannelGuangBoInfos(GuangBoInfo info)
        {
        }

        void InsterGuangBoInfo(ref List<GuangBoInfo> infos, GuangBoInfo newInfo)
        {
        }

        #endregion


        /// <summary>
        /// Returns the channel key of the first sGuangBoUIDic entry whose list contains the top
        /// UI's name; if no UI is active or none matches, it returns All.
        /// </summary>
        GuangBoDefine.GuangBoChannelType CurrentGuangBoType()
        {
            var ui = Singleton<UIModel>.Instance.GetTopActiveUI();

            if (ui == null)
                return GuangBoDefine.GuangBoChannelType.All;

            foreach (var item in GuangBoDefine.sGuangBoUIDic)
            {
                if (item.Value.Contains(ui.UIName))
                    return item.Key;
            }

            return GuangBoDefine.GuangBoChannelType.All;
        }

        bool _isPlayingGuangBo
        {
            get { return _currentPlayingGuangBoInfo != null; }
        }

        /// <summary>
        /// Only one message plays at a time; a call made while one is active returns at once.
        /// </summary>
        void QueuePlayGuangBo()
        {
            if (_isPlayingGuangBo)
                return;

            Singleton<UIModel>.Instance.GuangBoColumn.SetActiveSilent(false);

            var showUIType = CurrentGuangBoType();

            string content = string.Empty;

            // World messages come first, one removed per call; single-channel messages follow only
            // when the top UI maps to a specific channel.
            if (WorldChannelGuangBoInfos.Count > 0)
            {
                _currentPlayingGuangBoInfo = WorldChannelGuangBoInfos.First();
                content = _currentPlayingGuangBoInfo.Content;
                Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.Dispatch(content);
                WorldChannelGuangBoInfos.RemoveAt(0);
            }
            else if (showUIType != GuangBoDefine.GuangBoChannelType.All && SingleChannelGuangBoInfos.Count > 0)
            {
                _currentPlayingGuangBoInfo = SingleChannelGuangBoInfos.First();
                content = _currentPlayingGuangBoInfo.Content;
                Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.Dispatch(content);
                SingleChannelGuangBoInfos.RemoveAt(0);
            }
            else if (showUIType == GuangBoDefine.GuangBoChannelType.All && SingleChannelGuangBoInfos.Count == 0 && DefaultChannelGuangBoInfos.Count != 0)
            {
                if (DefaultChannelGuangBoInfos.Count == _defaultGuangBoInfoIndex)
                {
                    _defaultGuangBoInfoIndex = 0;
                }

                _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[_defaultGuangBoInfoIndex];
                int firstIndex = _defaultGuangBoInfoIndex;

                // Skips client messages marked controllable while the login model's IsGuangBoShow
                // is false. Example: with 3 defaults, starting at 1, where 1 and 2 are skippable,
                // the index moves to 2, then 0, and entry 0 plays.
                while (!Singleton<Context.Game.Login.LoginModel>.Instance.IsGuangBoShow && 
                       _currentPlayingGuangBoInfo.IsClientGuangBo && _currentPlayingGuangBoInfo.IsCanControl)
                {
                    _defaultGuangBoInfoIndex ++;
                    if (DefaultChannelGuangBoInfos.Count == _defaultGuangBoInfoIndex)
                    {
                        _defaultGuangBoInfoIndex = 0;
                    }
                    // 转了一圈也没有可播放的
                    if (_defaultGuangBoInfoIndex == firstIndex)
                    {
                        _currentPlayingGuangBoInfo = null;
                        return;
                    }
                    _currentPlayingGuangBoInfo = DefaultChannelGuangBoInfos[_defaultGuangBoInfoIndex];
                }


                content = _currentPlayingGuangBoInfo.Content;
                Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.Dispatch(content);
                // Advances past the played entry so the next call continues the rotation.
                _defaultGuangBoInfoIndex++;
            }
            else if (WorldChannelGuangBoInfos.Count == 0 && SingleChannelGuangBoInfos.Count == 0 && showUIType != GuangBoDefine.GuangBoChannelType.All)
            {
                _currentPlayingGuangBoInfo = null;
                Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(ToString());
                return;
            }

            // The length from GetStrWight, for this font and size 20, sets the countdown: the
            // scroll time plus the 3-second interval.
            content.GetStrWight("UI/Fonts/SimHei/SimHei", 20, (length) =>
            {
                Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc(ToString(), GuangBoCDTime(length) + GuangBoIntervalTime,
                    pTime =>
                    {
                        // When the countdown expires it clears the current message and recurses,
                        // which chains each message to the next.
                        if (pTime <= 0)
                        {
                            _currentPlayingGuangBoInfo = null;
                            QueuePlayGuangBo();
                        }

                        // Around 3 seconds left, the scroll has finished, so the column is hidden
                        // during the gap.
                        if (Math.Abs(pTime - GuangBoIntervalTime) < 0.1f)
                        {
                            Singleton<UIModel>.Instance.GuangBoColumn.SetActiveSilent(false);
                        }
                    });
            });
        }

        /// <summary>
        /// A message on the All channel keeps playing; one whose channel differs from the current
        /// UI's is stopped without rescheduling.
        /// </summary>
        public void PlayGuangBo()
        {
            if (!IsCanGuangBoScene())
            {
                StopGuangBo();
                return;
            }

            if (_isPlayingGuangBo && _currentPlayingGuangBoInfo.GuangBoChannelType == GuangBoDefine.GuangBoChannelType.All)
                return;

            var guangBoType = CurrentGuangBoType();
            if (_isPlayingGuangBo && _currentPlayingGuangBoInfo.GuangBoChannelType != guangBoType)
            {
                StopGuangBo();
                return;
            }

            // Stopping the group first makes repeated calls leave a single pending delayed start.
            ManagerMediator.TaskQueueManager.StopGroup(ToString());
            ManagerMediator.TaskQueueManager.DelayAction(QueuePlayGuangBo, FirstGuangBoDelayTime, ToString());
        }

        /// <summary>
        /// World and default lists survive a stop; only the single-channel queue is emptied and the
        /// rotation restarts at 0.
        /// </summary>
        public void StopGuangBo()
        {
            _defaultGuangBoInfoIndex = 0;
            _currentPlayingGuangBoInfo = null;
            SingleChannelGuangBoInfos.Clear();
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc(ToString());
            Singleton<UIModel>.Instance.GuangBoColumn.SetActiveSilent(false);
        }

    }
}
