/*
 * Renders the red packet cash-out screen and its one-draw card game. MoneyMainUIView shows the
 * balance and a row of withdrawal amounts. ClickIndex 0 means the quick-cash option and higher
 * values mean the listed amounts, each read from ImportedActivityModel.Moneys at that index.
 * OneDrawElementView runs a three-card draw: a free button or a rewarded video starts it, and the
 * tapped card is counted and saved. The result index comes from the model, and signal callbacks
 * routed from OneDrawPlayPai drive the PlayWenHao, SetPai and OpenPai steps. The model's
 * IsCashOutCanClick flag gates card taps between draws.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.Activity;
using System;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.Common;
using com.bribevex.SDK.RSP;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.Game.Ball;

namespace com.bribevex.Context.Game.Activity
{
    /// <summary>主界面红包界面</summary>
    public class MoneyMainUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel/Back")]
        public SDK.UI.EventTriggerListener Quit;
        [AutoUIInject("Panel/CurMoney/Money")]
        public Text YuE;
        [AutoUIInject("Panel/CurMoney/TiXian")]
        public SDK.UI.EventTriggerListener TiXianJiLu;

        [AutoUIInject("Panel/TiXianPanel")]
        public RectTransform TiXianPanel;
        [AutoUIInject("Panel/TiXianPanel/TiXianBtn")]
        public SDK.UI.EventTriggerListener TiXianBtn;
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public CashDrawElementView[] Moneys;
        [AutoUIInject("Panel/TiXianPanel/Moneys/Money?", 0, 4)]
        public SDK.UI.EventTriggerListener[] SelectMoney;

        [AutoUIInject("Panel/KuaiSu")]
        public RectTransform KuaiSu;
        [AutoUIInject("Panel/KuaiSu/JinE")]
        public CashDrawElementView KuaiSuJinE;

        [AutoUIInject("Panel/ShuoMing")]
        public CashDrawShuoMingElementView ShuoMing;

        [AutoUIInject("OneDraw")]
        public OneDrawElementView OneDraw;

        /// <summary>
        /// Selected option: 0 is the quick-cash row (KuaiSuJinE, model Moneys[0]); a value k
        /// selects Moneys[k-1] in this array, which shows model Moneys[k].
        /// </summary>
        public int ClickIndex;

        /// <summary>
        /// Hides the draw panel silently, then rebuilds the option row and the balance from
        /// RedPacketManager's current playerMoney, so each show starts with the draw closed.
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            GameObjectHelper.SetActiveSilent(OneDraw.Transform.gameObject, false);
            Refresh();
            RefreshMoney(RedPacketManager.Instance.playerMoney);
        }

        public void RefreshShuoMing()
        {
            // The explanation block is shown only for quick cash. When it is visible the withdraw
            // panel sits at a fixed offset; otherwise it moves up to just below KuaiSu, at
            // KuaiSu's y minus its height. For example, y -200 and height 150 give -350.
            GameObjectHelper.SetActiveSilent(ShuoMing.Transform.gameObject, ClickIndex == 0);
            TiXianPanel.anchoredPosition = new Vector2(0, ClickIndex == 0 ? -646 : KuaiSu.anchoredPosition.y - KuaiSu.rect.height);
            if (ClickIndex != 0)
            {
                return;
            }
            ShuoMing.Refresh(this, ClickIndex);
        }
        
        public void Refresh()
        {
            KuaiSuJinE.Init(this, ClickIndex == 0, 0);
            // The loop runs i from 1 so the option index matches the model's Moneys index while
            // the array slot is i-1. Example: ClickIndex 2 marks Moneys[1] as selected, and that
            // element shows model Moneys[2].
            for (int i = 1; i <= Moneys.Length; i++)
            {
                Moneys[i - 1].Init(this, i == ClickIndex, i);
            }            
            RefreshShuoMing();
        }

        /// <summary>
        /// Called from InitAfterShow and from RedPacketRefreshSignal; formats the balance through
        /// the CurMoney text entry.
        /// </summary>
        public void RefreshMoney(float money)
        {
            YuE.text = ManagerMediator.TextDict.GetString(TextDictType.CurMoney,money);
        }

        public void CashDrawEvent()
        {
            // Quick cash never opens the cash tips; it only shows a prompt. Once signCount has
            // reached the configured sign-in day count, the prompt quotes the quick amount
            // Moneys[0]. Otherwise it states the requirement; for example, a 7-day setting with
            // signCount 3 prompts with 7.
            if (ClickIndex == 0)
            {
                int day = ManagerMediator.ConfigManager.GameConstantsConfig.QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM;
                if (Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData.signCount >= day)
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketMeiTiXianOpportunity, Singleton<ImportedActivityModel>.Instance.Moneys[0]));
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketQianDaoDemand, day));
                }
                return;
            }
            // Any other selection opens the cash confirmation for the model amount at ClickIndex.
            RedPacketManager.Instance.OpenCashTips(Singleton<ImportedActivityModel>.Instance.Moneys[ClickIndex]);
        }

        /// <summary>
        /// One selectable amount row, used both for the quick-cash row and for each listed amount.
        /// </summary>
        public class CashDrawElementView : AutoInjectUI
        {
            [AutoUIInject(isRecursive:true)]
            public SDK.UI.EventTriggerListener Button;
            [AutoUIInject("Select")]
            public GameObject Select;
            [AutoUIInject("TiXianJinE")]
            public Text JinE;
            [AutoUIInject("XinRen")]
            public GameObject XinRen;

            private int _index;
            /// <summary>
            /// Re-run on every view Refresh. It sets the highlight and text colour (white when
            /// selected, orange otherwise), shows the XinRen marker only for index 1, and assigns
            /// the click handler again.
            /// </summary>
            public void Init(MoneyMainUIView view,bool isSelect,int index)
            {
                _index = index;
                GameObjectHelper.SetActiveSilent(Select, isSelect);
                GameObjectHelper.SetActiveSilent(XinRen, index == 1);
                JinE.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, Singleton<ImportedActivityModel>.Instance.Moneys[index]);
                JinE.color = isSelect ? StringUtils.ColorWhite : StringUtils.ColorOrange;
                // Tapping the already selected option only plays the sound. Any other option
                // becomes ClickIndex and the whole view refreshes, which also repositions the
                // withdraw panel.
                Button.OnClickDelegate = delegate (GameObject go, UnityEngine.EventSystems.PointerEventData data)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    if (view.ClickIndex == _index)
                    {
                        return;
                    }
                    view.ClickIndex = _index;
                    view.Refresh();
                };
            }
        }
    }



    /// <summary>
    /// Three-card draw panel. Elements, Shows, Icons, Names, Animators and ClickElements are all
    /// indexed by the same card slot, 0 to 2.
    /// </summary>
    public class OneDrawElementView : UIElementView
    {
        [AutoUIInject("Panel/Close")]
        public SDK.UI.EventTriggerListener Close;
        [AutoUIInject("Panel/ChouQu")]
        public Animation ChouQu;
        [AutoUIInject("Panel/ChouQu/Text")]
        public Text ChouQuValue;

        [AutoUIInject("Panel/ChouQu/Elements/ChouQuBtn")]
        public SDK.UI.EventTriggerListener ChouQuBtn;
        [AutoUIInject("Panel/ChouQu/Elements/Video")]
        public SDK.UI.EventTriggerListener Video;

        [AutoUIInject("Panel/ChouQu/Elements/Element?",1,3)]
        public SDK.UI.EventTriggerListener[] ClickElements;
        [AutoUIInject("Panel/ChouQu/Elements/Element?",1,3)]
        public Image[] Elements;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show",1,3)]
        public GameObject[] Shows;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show/Icon",1,3)]
        public Image[] Icons;
        [AutoUIInject("Panel/ChouQu/Elements/Element?/Show/Name/Text",1,3)]
        public Text[] Names;
        [AutoUIInject("Panel/ChouQu/Elements/Element?",1,3)]
        public Animator[] Animators;


        [AutoUIInject("Panel/ChouQu/WenHaos")]
        public GameObject WenHaos;

        [AutoUIInject("Panel/ChouQu/ShangXian")]
        public GameObject ShangXian;
        [AutoUIInject("Panel/ChouQu/ShangXian/Content/TiaoJian")]
        public Text TiaoJian;
        [AutoUIInject("Panel/ChouQu/ShangXian/ZhuLi")]
        public SDK.UI.EventTriggerListener ZhuLi;

        /// <summary>
        /// Row of the current draw result: set in PlayXuanZhong, read and then cleared in OpenPai.
        /// </summary>
        public TableTemplateMyRedPacketLuck _redPacketLuck;
        private RedPacketSignData _data;
        private GameConstantsConfig _config;
        private bool _isFree;
        /// <summary>
        /// _index is the tapped card slot; _money is the amount printed on the money card.
        /// </summary>
        private int _index;
        private float _money;
        public OneDrawElementView(Transform elementViewTransform, SDK.UI.EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {

        }
        /// <summary>
        /// _money is stored first because SetMoney reads it for its label. The default layout puts
        /// empty in slot 0, money in slot 1 and gold in slot 2, face up, before the panel is shown.
        /// </summary>
        public void Init(float money)
        {
            _money = money;
            Refresh();
            ChouQuValue.text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketHuoDeOpportunity, money);
            SetEmpty(0);
            SetJinBi(2);
            SetMoney(1);
            SetPaiImage();
            GameObjectHelper.SetActiveSilent(Transform.gameObject, true);
        }

        public void Refresh()
        {
            _data = Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData;
            _config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
            // Free draws come first. With a free limit of 1 and a daily max of 3: count 0 shows
            // ChouQuBtn, counts 1 and 2 show Video, and count 3 shows ShangXian with neither
            // button.
            _isFree = _data.signLuckCount < _config.SHI_YUAN_TI_XIAN_EVERYDAY_FREE_NUM;
            bool isCanCashOut = _data.signLuckCount < _config.SHI_YUAN_TI_XIAN_EVERYDAY_NUM_MAX;
            GameObjectHelper.SetActiveSilent(ShangXian, !isCanCashOut);
            GameObjectHelper.SetActiveSilent(ChouQuBtn.gameObject, isCanCashOut && _isFree);
            GameObjectHelper.SetActiveSilent(Video.gameObject, isCanCashOut && !_isFree);
            // Close is shown again here, which undoes the hide done by PlayChouQu once OpenPai
            // calls Refresh.
            GameObjectHelper.SetActiveSilent(Close.gameObject, true);
        }

        /// <summary>
        /// Starts a draw from the free button or after a video. It turns the cards face up, plays
        /// the draw animation and hides Close so the panel stays open until the result is revealed.
        /// </summary>
        public void PlayChouQu()
        {
            SetPaiImage();
            ChouQu.Play("OneDrawChouQu");
            GameObjectHelper.SetActiveSilent(Close.gameObject, false);
        }

        public void PlayWenHao()
        {
            // This is the only place here that sets IsCashOutCanClick back to true after
            // ClickEvent cleared it.
            Singleton<ImportedActivityModel>.Instance.IsCashOutCanClick = true;
            ChouQu.Play("OneDrawChouQuWenHaoAnimation");
            // The first two cards are moved to fixed positions; the third keeps its own position.
            Elements[0].rectTransform.anchoredPosition = new Vector2(-215.7f,0);
            Elements[1].rectTransform.anchoredPosition = new Vector2(3.5f,0);
        }

        public void SetPai()
        {
            SetPaiImage(false);
        }

        /// <summary>
        /// When isInit is true, the card shows the sliced front image with its contents visible.
        /// When false, it shows the simple back image with its contents hidden. Animators are
        /// disabled in both cases, so a previous open animation stops driving the cards.
        /// </summary>
        public void SetPaiImage(bool isInit = true)
        {
            for (int i = 0; i < Elements.Length; i++)
            {
                RSpriteLoader.SetSprite(Elements[i], isInit? SpriteId.Activity_Image_ZhengMian: SpriteId.Activity_Image_BeiMian, false, null);
                Elements[i].type = isInit ? Image.Type.Sliced : Image.Type.Simple;
                GameObjectHelper.SetActiveSilent(Shows[i], isInit);
                Animators[i].enabled = false;
            }            
        }

        /// <summary>
        /// Handles a tap on card slot 0 to 2. Taps are blocked first. The draw is then counted and
        /// saved with the server time before any result appears, so it counts against the daily
        /// limits even if the reveal never finishes.
        /// </summary>
        public void ClickEvent(int index)
        {
            _index = index;

            Singleton<ImportedActivityModel>.Instance.IsCashOutCanClick = false;

            ChouQu.Stop();
            GameObjectHelper.SetActiveSilent(WenHaos, false);
            Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData.signLuckCount++;
            Singleton<ImportedActivityModel>.Instance.localActivityData.redPacketSignData.signLuckTime = ManagerMediator.SystemTimeManager.ServerTime;
            Singleton<ImportedActivityModel>.Instance.SaveData();

            foreach (var e in Elements)
            {
                e.transform.localScale = Vector2.one;
            }
            // The result index comes from the model, not from the tapped card; the tapped slot
            // only decides where that result appears.
            PlayXuanZhong(Singleton<ImportedActivityModel>.Instance.GetCashOutIndex());
        }

        /// <summary>
        /// Looks up the result row with id index + 1. If there is no row, nothing is laid out or
        /// animated, and _redPacketLuck stays null, so OpenPai grants nothing.
        /// </summary>
        public void PlayXuanZhong( int index)
        {
            _redPacketLuck = ManagerMediator.DataManager.GetTableData<TableTemplateMyRedPacketLuck>(index+1);
            if (_redPacketLuck == null)
            {
                return;
            }
            // The result goes on the tapped slot and the other two outcomes fill the remaining
            // slots in rotation. Example: tapped slot 2 with GOLD puts gold at 2, empty at 0 and
            // money at 1. Any ItemType other than EMPTY or GOLD is shown as money.
            if (_redPacketLuck.ItemType == "EMPTY")
            {
                SetEmpty(_index);
                SetJinBi((_index + 1) % 3);
                SetMoney((_index + 2) % 3);
            }
            else if (_redPacketLuck.ItemType == "GOLD")
            {
                SetJinBi(_index);
                SetEmpty((_index + 1) % 3);
                SetMoney((_index + 2) % 3);
            }
            else
            {
                SetMoney(_index);
                SetEmpty((_index + 1) % 3);
                SetJinBi((_index + 2) % 3);
            }
            // Only the tapped card's animator is enabled, and Play restarts OneDrawOpen on layer 0
            // from normalized time 0.
            Animators[_index].enabled = true;
            Animators[_index].Play("OneDrawOpen", 0,0);
        }

        /// <summary>
        /// The three Set helpers differ only in sprite, label and icon scale; the money label
        /// includes _money.
        /// </summary>
        private void SetJinBi(int index)
        {
            RSpriteLoader.SetSprite(Icons[index], SpriteId.Activity_Image_JinBiDa, true, null);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketDaLiangJinBi);
            Icons[index].transform.localScale = new Vector2(0.5f, 0.5f);
        }
        private void SetEmpty(int index)
        {
            RSpriteLoader.SetSprite(Icons[index], SpriteId.Activity_Image_XieXieCanYu, true, null);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketThankEnjoy);
            Icons[index].transform.localScale = Vector2.one;
        }
        private void SetMoney(int index)
        {
            RSpriteLoader.SetSprite(Icons[index], SpriteId.Activity_Image_Red, true, null);
            Names[index].text = ManagerMediator.TextDict.GetString(TextDictType.MyRedPacketOneYuanTiXian,_money);
            Icons[index].transform.localScale = new Vector2(1.6f, 1.6f);
        }


        /// <summary>
        /// Final step of a draw. A GOLD result opens the item reward screen with the row's Count.
        /// The result is then cleared, so a repeated signal grants nothing, and Refresh updates the
        /// buttons for the new signLuckCount and shows Close again.
        /// </summary>
        public void OpenPai()
        {
            if (_redPacketLuck != null && _redPacketLuck.ItemType == "GOLD")
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam
                {
                    UIName = UIDefine.Name.BallGetSomethingSuccess,
                    ShowParams = new object[]
                    {
                        ItemType.GOLD, _redPacketLuck.Count
                    }
                });
            }
            _redPacketLuck = null;
            Refresh();            
        }

        public void CloseOneDraw()
        {
            GameObjectHelper.SetActiveSilent(Transform.gameObject, false);
        }

        /// <summary>
        /// Video path for draws after the free ones. When BallModel reports that ads are off, the
        /// draw starts directly. When no video is ready, a reload is requested and this tap starts
        /// no draw.
        /// </summary>
        public void ShowVideo()
        {
            if (Singleton<BallModel>.Instance.IsNotShowAD())
            {
                PlayChouQu();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }

        /// <summary>
        /// Reports the reward, then starts the same draw as the free button.
        /// </summary>
        private void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "cashoutOpportunity");
            PlayChouQu();
        }

        public void ShowVideoFail()
        {

        }
    }
}
