/*
 * Element view for one rank list entry. The constructor hands its transform and click delegate to
 * UIElementView, and Reflush copies a table row's name and time into the texts and puts a fixed
 * prefix before its tip.
 */
using com.bribevex.Avatar;
using com.bribevex.Common;
using com.bribevex.Common.Archives;
using com.bribevex.Runtime.Entity;
using UnityEngine;
using UnityEngine.UI;
using com.proxy;
using com.bribevex.SDK.generated;
using Image = UnityEngine.UI.Image;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Activity
{
    public class CarGetXingElementView : UIElementView
    {
        [AutoUIInject("Image/Mask/imgIcon")]
        public Image imgIcon;

        [AutoUIInject("txName")]
        public Text txName;

        [AutoUIInject("txTime")]
        public Text txTime;

        [AutoUIInject("txTip")]
        public Text txTip;

        public CarGetXingElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }
        /// <summary>
        /// Expects a non-null row; DividendUIView passes the row looked up by each rank entry's id.
        /// </summary>
        public void Reflush(TableTemplateRankList table)
        {
            txName.text = table.name;
            txTime.text = table.getTime;
            txTip.text = "成功招募" + table.getTip;
        }
    }
}
