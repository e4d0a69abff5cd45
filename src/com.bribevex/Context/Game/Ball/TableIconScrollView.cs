/*
 * Shows a scrolling list of six table icons for a view that owns the icon model. Init stores that
 * view and builds the wrap content. Each element created by the list is injected as the nested
 * element view and refreshed with its data index. An element shows a lock when the index is not
 * owned and a selection mark when it is the selected icon. Clicking an owned icon that is not yet
 * selected saves the new selection and asks the owning view to redraw.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 星话球话面板图标滚动视图
    /// </summary>
    public class TableIconScrollView : UIScrollElementView
    {
        private BallGeXingHuaUIView _view;

        public TableIconScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init(BallGeXingHuaUIView view)
        {
            _view = view;

            InitUIWrapContent(null);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomBallGeXingHuaElementViewResourcePath;
        }
        public override int ElementCount()
        {
            // The count is fixed at 6, and the bounds guard in OnInitializeElement uses it to
            // reject out-of-range indices.
            return 6;
        }

        public override void OnInitializeElement(GameObject go, int dataIndex)
        {
            if (null == go || dataIndex < 0 || dataIndex >= ElementCount())
            {
                return;
            }

            go.TouchAutoInjectUI<BallGeXingHuaElementView>().Refresh(_view,dataIndex);
        }

        /// <summary>
        /// GeXingHuaElementView
        /// </summary>
        private class BallGeXingHuaElementView : AutoInjectUI
        {
            [AutoUIInject] public EventTriggerListener Table;
            [AutoUIInject] public Image TableIcon;
            [AutoUIInject("Select")] public GameObject Select;
            [AutoUIInject("Suo")] public GameObject Suo;

            private BallGeXingHuaUIView _view;
            private int _index;
            public void Refresh(BallGeXingHuaUIView view,int index)
            {
                _view = view;
                _index = index;
           
                // Ownership decides the lock overlay, for example an index missing from
                // HaveTableIcon shows Suo.
                var haveIcon = view.Model.HaveTableIcon.Contains(index);
                GameObjectHelper.SetActiveSilent(Suo, !haveIcon);
                GameObjectHelper.SetActiveSilent(Select, index == view.Model.SelectTableIcon);
                // The delegate is replaced on every refresh. It checks the model again when
                // clicked, so a lock or selection change made since the refresh is respected.
                Table.OnClickDelegate = delegate (GameObject go, PointerEventData data)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    if (!_view.Model.HaveTableIcon.Contains(index) || _view.Model.SelectTableIcon == index)
                    {
                        return;
                    }
                    _view.Model.SaveSelectTableIcon(index);
                    _view.RefreshTableIcon();
                };
            }
        }
    }
}
