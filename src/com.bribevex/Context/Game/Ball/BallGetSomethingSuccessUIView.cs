/*
 * Reward popup driven by its open parameters. It shows the item's big icon and a multiplied count
 * text. It then credits that amount to the model and signals the wheel panel to refresh gold, and
 * it does this on every show that carries parameters.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Ball
{
    /// <summary>
    /// 获得奖励界面: 打开参数为 { 道具Id, 数量 }, 显示并发放该奖励
    /// </summary>
    public class BallGetSomethingSuccessUIView : BallBaseUIView
    {
        [AutoUIInject("Panel/Icon")]
        public Image Icon;
        [AutoUIInject("Panel/Count")]
        public Text Count;
        [AutoUIInject("Panel/Confirm")]
        public EventTriggerListener Confirm;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            //第一次创建时还没有打开参数, 打开时会再调一次
            if (null == ShowParams)
            {
                return;
            }
            // Missing parameters default to item 0 and amount 0. An id with no table row skips the
            // icon, but the amount is still credited below.
            int itemId = ShowParams.GetParam(0, 0);
            float count = ShowParams.GetParam(1, 0f);
            var item = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(itemId);
            if (item != null)
            {
                RSpriteLoader.SetSprite(Icon, item.BigSpriteId);
            }
            Count.text = ManagerMediator.TextDict.GetString(TextDictType.Multiply, count);

            Model.AddItem(itemId, count);
            SignalManager.ViewSignalManager.BallTurnSetGoldSignal.Dispatch();
        }
    }
}
