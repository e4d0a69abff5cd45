/*
 * Puts the injected text into the broadcast bar's child Text and shows the bar. It then measures
 * the text's width through a callback, and tweens the text leftward from the bar's right edge by a
 * distance and duration that GuangBoModel derives from that width. If the bar is missing, nothing
 * happens.
 */
using com.bribevex.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.GuangBo
{
    // 在广播栏 (UIModel.GuangBoColumn) 中显示一条广播, 文字从栏的右边滚到左边之外;
    // 栏由 GuangBoModel 在播放结束前隐藏
    public class GuangBoColumnCommand : CommandBase
    {
        private const float ColumnHalfWidth = 344f;

        [Inject] public string Content { get; set; }

        public override void Execute()
        {
            GameObject column = UIModel.GuangBoColumn;
            if (column == null)
            {
                return;
            }
            Text text = column.GetComponentInChildren<Text>(true);
            text.text = Content;
            column.SetActiveSilent(true);
            Content.GetStrWight("UI/Fonts/SimHei/SimHei", 20, length =>
            {
                var model = Singleton<GuangBoModel>.Instance;
                Transform textTransform = text.transform;
                // Reset to the right edge on every run, so a new message never starts where the
                // previous one stopped.
                textTransform.localPosition = new Vector3(ColumnHalfWidth, textTransform.localPosition.y, 0);
                textTransform.DOMove(textTransform.position + Vector3.left * model.GetMoveLength(length), model.GuangBoCDTime(length));
            });
        }
    }
}
