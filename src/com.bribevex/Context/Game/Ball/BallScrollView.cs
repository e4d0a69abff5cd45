/*
 * Drives two ball-game panels, a scroll list of six ball skins and a table picker, both reading
 * and saving choices through the injected BallModel. In the ball list, each element takes its
 * lock, selection and icon state from Model.HaveBall and Model.SelectBall. Clicking an owned ball
 * that is not yet selected swaps the 3D skin, saves the choice and asks the owning view to redraw.
 * For the table picker, BallTableUIMediator maps buttons to BallTableUIView actions; the view
 * steps a wrapping index through the titles and previews each table in 3D. On close it restores
 * the saved table and dispatches camera, panel-scale and close signals.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game3D;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 选择球
    /// </summary>
    public class BallScrollView : UIScrollElementView
    {
        /// <summary>
        /// Owning panel, set by Init; every element reads the model through it and redraws through
        /// it.
        /// </summary>
        private BallGeXingHuaUIView _view;
        public BallScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
            : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init(BallGeXingHuaUIView view)
        {
            // Stored before the wrap content is set up, since OnInitializeElement dereferences it
            // for every element.
            _view = view;
            InitUIWrapContent(null);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomBallGeXingHuaElementViewResourcePath;
        }

        /// <summary>
        /// The list length is fixed at six, matching the indices 0 to 5 used for HaveBall,
        /// SelectBall and the icon sprite suffix.
        /// </summary>
        public override int ElementCount()
        {
            return 6;
        }

        public override void OnInitializeElement(GameObject go, int dataIndex)
        {
            // Rejects a missing object or an index outside 0 to 5, so an element is refreshed only
            // for a valid ball slot.
            if (null == go || dataIndex < 0 || dataIndex >= ElementCount())
            {
                return;
            }

            // TouchAutoInjectUI supplies the injected element wrapper for this GameObject, and
            // Refresh binds it to this slot's index.
            go.TouchAutoInjectUI<BallGeXingHuaElementView>().Refresh(_view, dataIndex);
        }

        private class BallGeXingHuaElementView : AutoInjectUI
        {
            [AutoUIInject(true)] public EventTriggerListener Ball;
            [AutoUIInject("Icon")] public Image BallIcon;
            [AutoUIInject("Select")] public GameObject Select;
            [AutoUIInject("Suo")] public GameObject Suo;

            private BallGeXingHuaUIView _view;
            private int _index;

            public void Refresh(BallGeXingHuaUIView view, int index)
            {
                _view = view;
                _index = index;

                // Suo is shown exactly when the index is missing from HaveBall; for example, with
                // HaveBall holding 0 and 2, slot 1 shows Suo.
                var have = view.Model.HaveBall.Contains(index);
                Suo.SetActiveSilent(!have);

                Select.SetActiveSilent(index==view.Model.SelectBall);

                // The sprite name is the fixed prefix plus the slot index, so slot 3 loads
                // Image_QiuQiu_Ball_3.
                BallIcon.SetSprite("Image_QiuQiu_Ball_" + index);


                // The handler is reassigned on every Refresh, replacing the previous one, and it
                // re-reads the model at click time because ownership or selection may have changed
                // since the draw.
                Ball.OnClickDelegate = delegate
                {
                    if (!_view.Model.HaveBall.Contains(index))
                    {
                        return;
                    }
                    
                    if (_view.Model.SelectBall == index)
                    {
                        return;
                    }

                    // Only a newly chosen owned ball gets the click sound and the 3D skin swap;
                    // locked or already selected balls do nothing.
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    Game3DModelLocator.Instance.resetBallSkin(index,false);

                    // Saving comes before RefreshBall so the redraw sees the new SelectBall and
                    // moves the Select marker.
                    _view.Model.SaveSelectBall(index);

                    _view.RefreshBall();
                    return;
                };
            }
        }
    }
    
    #region 选择桌子

    /// <summary>
    /// Maps each table-picker button to a BallTableUIView action; Start and Back play no sound here
    /// because CloseUI plays it.
    /// </summary>
    public class BallTableUIMediator : BallBaseUIMediator
    {
        [Inject]
        public BallTableUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                {
                    View.Left, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.FastBrowes(false);
                        ;
                    }
                },
                {
                    View.Right, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.FastBrowes(true);
                    }
                },
                {
                    View.UnLock, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.UnLockEvent();
                    }
                },
                {
                    View.StartBtn, () => { View.StartEvent(); }
                },
                {
                    View.Back, () => { View.BackEvent(); }
                }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Teardown runs in reverse order: base removal first, then the click listener is
            // dropped and the action map cleared.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }

    public class BallTableUIView : BallBaseUIView
    {
        [AutoUIInject("Bg")] public EventTriggerListener Quit;

        [AutoUIInject("Panel/Title")] public Text Title;

        [AutoUIInject("Panel/Left")] public EventTriggerListener Left;

        [AutoUIInject("Panel/Right")] public EventTriggerListener Right;

        [AutoUIInject("Panel/UnOpen")] public GameObject UnOpen;

        [AutoUIInject("Panel/UnOpen/Title")] public Text UnOpenTip;

        [AutoUIInject("Panel/Open")] public GameObject Open;

        [AutoUIInject("Panel/Open/UnLock")] public EventTriggerListener UnLock;

        [AutoUIInject("Panel/Opened")] public GameObject Opened;

        [AutoUIInject("Panel/Opened/Start")] public EventTriggerListener StartBtn;

        [AutoUIInject("Panel/Back")] public EventTriggerListener Back;

        /// <summary>
        /// _nums is replaced by the title count in InitAfterShow; _selectIndex is the previewed
        /// table, which differs from Model.SelectTable until StartEvent saves it.
        /// </summary>
        private int _nums = 1;
        private int _selectIndex;
        private List<string> _titles;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Titles come from one comma-separated text entry, and their count sets how many
            // tables can be browsed. Model.UnlockTable must have at least that many entries, since
            // ChangeTable indexes it by _selectIndex.
            _titles = ManagerMediator.TextDict.GetString(TextDictType.TableName).Split(',').ToList();
            _nums = _titles.Count;
            // The first previewed table comes from show parameter 0, with Model.SelectTable passed
            // as the second argument.
            _selectIndex = ShowParams.GetParam(0, Model.SelectTable);
            var startPos = Vector3.zero;
            var endPos = Vector3.zero;
            var isDown = false;
            // A press on the background records the pointer position; isDown makes a release count
            // only after a press recorded here.
            Quit.OnDownDelegate = (go, data) =>
            {
                isDown = true;
                startPos = (Vector3) InputDevice.Instance.GetPosition();
            };
            Quit.OnUpDelegate = (go, data) =>
            {
                if (isDown)
                {
                    isDown = false;
                    endPos = (Vector3) InputDevice.Instance.GetPosition();

                    // A swipe needs horizontal travel of at least a third of the screen width,
                    // using integer division (1080 px gives 360). Dragging right from x 100 to x
                    // 500 gives a negative difference, so isNext is true and the next table is
                    // shown.
                    if (Mathf.Abs(startPos.x - endPos.x) >= Screen.width / 3)
                    {
                        var isNext = startPos.x - endPos.x < 0;
                        FastBrowes(isNext);
                    }
                }
            };


            ChangeTable();
        }

        /// <summary>
        /// 左右切换
        /// </summary>
        /// <param name="isNext"></param>
        public void FastBrowes(bool isNext)
        {
            // Steps the index with wrap-around: with three titles, next from 2 gives 0 and
            // previous from 0 gives 2.
            if (isNext)
            {
                if (_selectIndex + 1 < _nums)
                {
                    _selectIndex += 1;
                }
                else
                {
                    _selectIndex = 0;
                }
            }
            else
            {
                if (_selectIndex - 1 >= 0)
                {
                    _selectIndex -= 1;
                }
                else
                {
                    _selectIndex = _nums - 1;
                }
            }

            ChangeTable();
            return;
        }

        private void ChangeTable()
        {
            Title.text = _titles[_selectIndex];
            // A table counts as unlocked when the AppInfoConfig check passes or the level reaches
            // that table's UnlockTable entry; for example, level 5 against an entry of 8 stays
            // locked.
            var curUnlock = ConfigManager.AppInfoConfig.IsAndroidNextVersion()
                            || Model.Level >= Model.UnlockTable[_selectIndex];

            var have = Model.HaveTable.Contains(_selectIndex);
            // The tip text is rewritten only while locked, since UnOpen is hidden otherwise.
            if (!curUnlock)
            {
                UnOpenTip.text = StringUtils.TransformString(ManagerMediator.TextDict.GetString(TextDictType.UnlockLevelNUM, Model.UnlockTable[_selectIndex]));
            }
            // Exactly one of the three panels is active: locked, unlocked but not owned (with the
            // UnLock button), or owned (with the Start button).
            UnOpen.SetActiveSilent(!curUnlock);
            Open.SetActiveSilent(curUnlock && !have);
            Opened.SetActiveSilent(curUnlock&&have);
            // The 3D preview follows the browsed index; CloseUI later resets it to the saved
            // table.
            Game3DModelLocator.Instance.resetTableModel(_selectIndex);
        }

        public void UnLockEvent()
        {
            // No level check is made here because UnLock sits inside the Open panel, which
            // ChangeTable shows only for an unlocked table that is not owned.
            Model.SaveHaveTable(_selectIndex);
            UnOpen.SetActiveSilent(false);
            Open.SetActiveSilent(false);
            Opened.SetActiveSilent(true);
        }

        public void StartEvent()
        {
            // Saving before CloseUI keeps the new choice on screen, because CloseUI resets the 3D
            // table to Model.SelectTable; BackEvent instead reverts the preview to the previously
            // saved table.
            Model.SaveSelectTable(_selectIndex);
            CloseUI();
        }

        public void BackEvent()
        {
            CloseUI();
        }

        private void CloseUI()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // The single float -10 is sent as the argument of the upcamera event dispatched below.
            var param = new ArrayList();
            param.Add(-10.0f);
            Game3DModelLocator.Instance.resetTableModel(Model.SelectTable);
            Singleton<Game3D.responder.NResponder>.Instance.dispatchEvent("upcamera", param);
            SignalManager.ViewSignalManager.BallSetPanelScaleSignal.Dispatch(1f);
            Singleton<UISignalManager>.Instance.CloseUISignal
                .Dispatch(UIName);
            Model.RestartCheckRedPackageTime();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Clearing the background handlers on hide drops the swipe closures, which
            // InitAfterShow attaches again on the next show.
            Quit.OnUpDelegate = null;
            Quit.OnDownDelegate = null;
        }
    }
    #endregion
    
    /// <summary>
    /// Shared base for ball-panel mediators, giving them the injected BallModel and
    /// BallSignalManager.
    /// </summary>
    public abstract class BallBaseUIMediator : UIMediator
    {
        [Inject] public BallModel Model { get; set; }
        
        [Inject]
        public BallSignalManager SignalManager { get; set; }
    }

    /// <summary>
    /// Shared base for ball-panel views, with the same injected model and signal manager as the
    /// mediators.
    /// </summary>
    public abstract class BallBaseUIView : UIView
    {
        [Inject]
        public BallModel Model { get; set; }
        
        [Inject]
        public BallSignalManager SignalManager { get; set; }
    }
}
