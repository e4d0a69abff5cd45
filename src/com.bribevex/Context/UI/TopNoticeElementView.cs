/*
 * Declares the AutoUIInject-marked widgets of a notice row on an AutoInjectUI base: icon, border
 * and faction images, name, vip and content texts, and a JionButton event listener.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.UI
{
    public class TopNoticeElementView : AutoInjectUI
    {
        [AutoUIInject] public Image img_icon;
        [AutoUIInject] public Image img_border;
        [AutoUIInject] public Image img_zhenYing; //阵营图片加载

        [AutoUIInject] public Text txt_name; //玩家名字
        [AutoUIInject] public Text txt_vip; //玩家的vip
        [AutoUIInject] public Text txt_content; //战斗信息
        
        [AutoUIInject] public EventTriggerListener JionButton;
        
        /// <summary>
        /// //数据设计
        /// </summary>
        /// <param name="conent"></param>
        public void InitUiInfo(string conent)
        {
        }
    }
}
