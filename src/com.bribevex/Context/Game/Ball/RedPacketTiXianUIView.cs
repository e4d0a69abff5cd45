/*
 * Lets the player pick one of four fixed amounts and shows the current balance. SelectMoneyEvent
 * stores the amount for the mediator's TiXianBtn action and highlights the matching
 * RedPacketTiXianMoney entry. Each show resets the choice to the first amount and reads the
 * balance from RedPacketManager.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine;
using  UnityEngine.UI;
namespace com.bribevex.Context.Game.Ball
{
    public class RedPacketTiXianUIView : BallBaseUIView
    {
        [AutoUIInject("Panel/Back")]
        public EventTriggerListener Quit;
        
        [AutoUIInject("Panel/TiXianPanel/TiXianBtn")]
        public EventTriggerListener TiXianBtn;
        [AutoUIInject("Panel/CurMoney/TiXian")]
        public EventTriggerListener TiXianJiLu;
        
        /// <summary>
        /// Moneys and SelectMoney bind the same objects, one for display and one for clicks, so
        /// index i refers to the same entry in both.
        /// </summary>
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public RedPacketTiXianMoney[] Moneys;
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public EventTriggerListener[] SelectMoney;
        
        [AutoUIInject("Panel/CurMoney/Money")]
        public Text Money;

        public int SelectMoneyNum = 100;
        /// <summary>
        /// Amounts by index; SelectMoneyEvent needs an index from 0 to 3, and index 2 gives 300.
        /// </summary>
        private int[] _moneys = new[] {100, 200, 300, 500};

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            SelectMoneyEvent(0);
            RefreshMoney(RedPacketManager.Instance.playerMoney);
        }


        public void RefreshMoney(float money)
        {
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.CurMoney, money);
        }
        public void SelectMoneyEvent(int index)
        {
            SelectMoneyNum = _moneys[index];
            for (int i = 0; i < Moneys.Length; i++)
            {
                // Only the chosen entry shows Select with white text; the rest use orange.
                Moneys[i].Refresh(i==index);
            }
        }
    }

    public class RedPacketTiXianMoney : UIElementView
    {
        [AutoUIInject("Select")] public GameObject Select;
        [AutoUIInject("TiXianJinE")] public Text TiXianJinE;


        public RedPacketTiXianMoney(Transform elementViewTransform,
            EventTriggerListener.PointerDelegate onClickDelegate) :
            base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(bool isSelect)
        {
            Select.SetActiveSilent(isSelect);
            TiXianJinE.color = isSelect ? StringUtils.ColorWhite : StringUtils.ColorOrange;
        }
    }
}
