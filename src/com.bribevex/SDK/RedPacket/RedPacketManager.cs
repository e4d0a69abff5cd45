/*
 * Runs a client for server-driven red-packet rewards. It asks a server for packet state, lets the
 * player open packets, shows balance popups and submits cash-out requests. Each request is a
 * nested class whose constructor fills its fields and an MD5 signature, and whose SendMessage
 * posts the JSON to url plus an action path. Replies are buffered by NetworkManager and drained
 * one per frame in Update, which switches on the message type, updates isHaveRedCash, the balance
 * and the cash record, then drives the popups. Awake must run first because it wires the buttons
 * and sets Instance, which the request classes read; Init must run before Update, CheckRedPacket
 * or RefreshState do anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Ball;
using com.bribevex.Context.Game3D.constants;
using com.bribevex.Context.Game3D.responder;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.Http;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using com.bribevex.shell;
using com.bribevex.ChannelSDK;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// The first instance to wake becomes Instance; a later copy skips all setup in Awake and stays
    /// inert.
    /// </summary>
    public class RedPacketManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance's Awake; request classes read url, playerId and
        /// GetFakerPackName through it, so it must be set before any request is built.
        /// </summary>
        public static RedPacketManager Instance;

        /// <summary>
        /// Becomes true on the first redPackInfo reply, which switches the network error handler
        /// from retrying the info request to showing a prompt.
        /// </summary>
        public static bool IsInitSuccess = false;

        private string fakerPackName;

        /// <summary>
        /// Returns the value stored by SetFakerPackName, or the app identifier when that value is
        /// null or empty, so an empty string is never sent as redPackStrategy.
        /// </summary>
        public string GetFakerPackName()
        {
            if (string.IsNullOrEmpty(fakerPackName))
            {
                fakerPackName = Application.identifier;
            }

            return fakerPackName;
        }

        public void SetFakerPackName(string name)
        {
            fakerPackName = name;
        }

        /// <summary>
        /// Counts network failures that happen before the first redPackInfo reply; from the second
        /// such failure on, the user must confirm before the info request is resent.
        /// </summary>
        private int _reconnectTimes = 0;

        /// <summary>
        /// Repeated calls return at once, so the listener and intervals from the first call stay in
        /// place. It registers the error handler and the redPackDraw callback, reads the server
        /// base URL, then sends the first redPackInfo request, whose reply arrives in Update.
        /// </summary>
        public void Init(RedPacketListener listener = null, float _successRedPacketInterval = 50,
            float _failedRedPacketInterval = 30)
        {
            if (isInit) return;
            successRedPacketInterval = _successRedPacketInterval;
            failedRedPacketInterval = _failedRedPacketInterval;
            redPacketListener = listener;
            print(SingletonMonoBehaviour<UnityMainThreadDispatcher>.Instance.name);
            NetworkManager.Init();
            isInit = true;

            // On any failed request the wait and raycast-blocking overlays are cleared and the
            // cash-out lock is released, so the form can be submitted again.
            NetworkManager.errorHandlerAction += () =>
            {
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
                Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                if (isHaveSub)
                {
                    isHaveSub = false;
                }

                if (!IsInitSuccess)
                {
                    // Example: the first failure before init makes the count 1 and resends at
                    // once; the second makes it 2 and shows a message box that resends and hides
                    // only on confirm.
                    _reconnectTimes++;
                    if (_reconnectTimes >= 2)
                    {
                        Singleton<UIManager>.Instance.ShellMessageBoxUiView.Show("", isConfirm =>
                        {
                            if (isConfirm)
                            {
                                SendGetRedPackInfoMsg();
                                Singleton<UIManager>.Instance.ShellMessageBoxUiView.Hide();
                            }
                        });
                    }
                    else
                    {
                        SendGetRedPackInfoMsg();
                    }
                }
                else
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("网络连接失败!");
                }

                if (isHaveSub)
                {
                    isHaveSub = false;
                }
            };
            // ReceiveSubResult runs from Update only after the balance has been updated from the
            // same redPackDraw reply.
            AddListener("redPackDraw", ReceiveSubResult);
            // Requests build their endpoint as this base plus "redPack.htm?action=" and the path,
            // so it must be set before the request below.
            url = com.bribevex.Common.ConfigManager.AppInfoConfig.ServerBaseURL;
            SendGetRedPackInfoMsg();
        }

        /// <summary>
        /// Two paths. With a packet pending, it re-shows the unopened popup at most once per
        /// waitOpenTriggerInterval seconds while no open click is in flight. Without one, it
        /// restarts the timer and asks the server for a new packet with redPackRand, whose reply is
        /// handled in Update.
        /// </summary>
        public void CheckRedPacket()
        {
            if (!isInit)
            {
                return;
            }

            if (isOpenLog)
            {
                Debug.Log("CheckRedEnvelope");
            }

            if (isHaveRedCash)
            {
                Debug.Log("isHaveRedCash");

                // Example: with the timer at 12:00:00 and an interval of 30, a check at 12:00:20
                // does nothing, while a check at 12:00:31 fires and resets the timer.
                if ((DateTime.Now - currRedTriggerTimer).TotalSeconds > waitOpenTriggerInterval &&
                    !Instance.IsClickOpen)
                {
                    Singleton<BallModel>.Instance.PlayHongBaoLaiLe();
                    
                    // With isClick false this only refreshes the button state and allows its
                    // animation; the popup is not opened here.
                    GetADHandler();

                    currRedTriggerTimer = DateTime.Now;
                    
                    LogManager.LogError("CheckRedPacket add buff");

                    var paragrams = new ArrayList();
                    paragrams.Add(BallBuffType.red);
                    // Adds the red buff; the redPackGain branch in Update removes it again.
                    Singleton<NResponder>.Instance.dispatchEvent("addbuff", paragrams);
                }
            }
            else
            {
                Debug.Log("is not HaveRedCash");
                currRedTriggerTimer = DateTime.Now;

                LastCashADTime = DateTime.Now;

                RequestAD();
            }
        }

        /// <summary>
        /// Records the send time; WaitOpenHandler compares it with lastReceiveRedTime to decide
        /// whether another gain request goes out.
        /// </summary>
        public void OpenRedPacket()
        {
            var req = new CGRedPackGain();
            req.SendMessage();
            lastQequestRedTime = DateTime.Now;
        }

        public GameObject getAD;

        [SerializeField] private Button getAdButton;

        [SerializeField] private GameObject getCash;

        [SerializeField] private Button getCashButton;

        [SerializeField] private GameObject mask;

        [SerializeField] private GameObject waitOpen;

        [SerializeField] private Button waitOpenClickButton;

        [SerializeField] private Button waitOpenCloseButton;

        [SerializeField] private Text getRedPacketTip1;

        [SerializeField] private Text getRedPacketTip2;

        [SerializeField] private GameObject haveOpen;

        [SerializeField] private Button haveOpenCloseButton;

        [SerializeField] private Button getCashRecordButton;

        [SerializeField] private GameObject CashRecordShenHeZhong;

        [SerializeField] private Button haveOpenGetCashButton;

        [SerializeField] private GameObject haveOne;

        [SerializeField] private GameObject cashTips;

        [SerializeField] private Text currRedNum;

        [SerializeField] public Text cashNum;

        [SerializeField] private Text waitOpenDesc;

        [SerializeField] private Text allRedNum;

        [SerializeField] private GameObject cashRecordBtn;

        private GameObject getADIcon;

        private Sequence haveOneAnim;

        private Sequence getADAnim;

        private Transform cashTipsObj;

        /// <summary>
        /// Default cash-out threshold, used by OpenCashTips when it is called with 0;
        /// SetMaxCashLimit changes it.
        /// </summary>
        private int canGetCashLimit = 30;

        /// <summary>
        /// Threshold chosen by the last OpenCashTips call; OnSubInfoHandle sends it times 100 as
        /// the draw amount, so 30 becomes 3000.
        /// </summary>
        private int getCashLimit = 30;

        /// <summary>
        /// Peak tilt in degrees for the icon shake; the sequence alternates between minus this
        /// value and plus half of it.
        /// </summary>
        private const float animEuler = 30;

        /// <summary>
        /// Seconds per tilt step; the seven steps make one shake of 0.35 seconds.
        /// </summary>
        private const float animTime = 0.05f;

        [SerializeField] private GameObject RedEnvelope;
        [SerializeField] private GameObject fillInfo;

        [SerializeField] private Button subFillInfoButton;
        [SerializeField] private Button closeFillInfoButton;

        [SerializeField] private InputField nameInput;
        [SerializeField] private InputField acountInput;
        [SerializeField] private InputField phoneInput;

        [SerializeField] private GameObject SubInfo;

        [SerializeField] private Button closeSubInfoButton;

        [SerializeField] private Text acountText;
        [SerializeField] private Text idText;

        DateTime LastCashADTime;

        [SerializeField] private GameObject cashRecord;
        [SerializeField] private Button closeCashRecordButton;
        [SerializeField] private Text[] cashMaxNumTexts;
        [SerializeField] private Text recordID;
        [SerializeField] private Text recordDate;
        [SerializeField] private Text recordCashNum;

        [SerializeField] private Button closeCashTipsButton;

        private DeviceInfo deviceInfo;

        public string playerId;

        private bool isInit;

        public string url;
        public bool isOpenLog = false;

        /// <summary>
        /// Time of the last gain request; both this and the reply time start at DateTime.MinValue,
        /// so their difference is zero until a request is sent.
        /// </summary>
        private DateTime lastQequestRedTime;
        private DateTime lastReceiveRedTime;

        /// <summary>
        /// Per-type callbacks that Update calls after its own handling; of the shown branches, only
        /// redPackDraw consults it.
        /// </summary>
        private Dictionary<string, Action<GCBase>> msgHandleDic = new Dictionary<string, Action<GCBase>>();

        /// <summary>
        /// Set to the success interval after a packet is granted, and to the failure interval after
        /// an info reply or an empty rand reply.
        /// </summary>
        private float currRedPacketInterval;

        private float successRedPacketInterval;

        private float failedRedPacketInterval;
        /// <summary>
        /// Seconds CheckRedPacket waits between re-showing a pending packet; defaults to 30 and is
        /// changed through SetWaitOpenTriggerInterval.
        /// </summary>
        private float waitOpenTriggerInterval = 30;

        /// <summary>
        /// Stays null until a redPackDrawRecord reply reports a record, and is then overwritten in
        /// place on later replies.
        /// </summary>
        private CashRecord lastCashRecord;

        /// <summary>
        /// Balance shown to the player, which is the server total in cents divided by 100.
        /// </summary>
        public float playerMoney = 0;

        /// <summary>
        /// True while the server reports an unopened packet; RefreshState shows getAD when it is
        /// true and getCash when it is false.
        /// </summary>
        public bool isHaveRedCash = false;

        public bool isHaveDrawRecord;

        /// <summary>
        /// Set by RequestCashRecord; when true, the record reply opens a record view.
        /// </summary>
        private bool isDrawCashView;

        public void IsOpenLog(bool state)
        {
            isOpenLog = state;
        }

        private RedPacketListener redPacketListener;

        /// <summary>
        /// Blocks repeat taps on the open button until a gain reply clears it, or until 15000
        /// ServerTime units pass since the last click.
        /// </summary>
        public bool IsClickOpen;

        /// <summary>
        /// Start of the window that CheckRedPacket measures before re-showing a pending packet.
        /// </summary>
        private DateTime currRedTriggerTimer;

        /// <summary>
        /// One-shot callback that runs when a popup closes and is then cleared.
        /// </summary>
        public Action CloseRedEnvelopeAction;

        /// <summary>
        /// Returns early when an instance already exists, leaving this copy without listeners.
        /// Otherwise it wires the buttons, hides every panel and builds the paused icon shake, then
        /// calls SetPlayerMoney(0) and Hide.
        /// </summary>
        private void Awake()
        {
            if (Instance != null) return;
            waitOpenClickButton.onClick.AddListener(WaitOpenHandler);
            waitOpenCloseButton.onClick.AddListener(CloseRedEnvelope);
            haveOpenCloseButton.onClick.AddListener(CloseRedEnvelope);
            getCashRecordButton.onClick.AddListener(OpenCashRecord);
            subFillInfoButton.onClick.AddListener(OnSubInfoHandle);
            closeFillInfoButton.onClick.AddListener(CloseInfo);
            closeSubInfoButton.onClick.AddListener(CloseInfo);
            closeCashRecordButton.onClick.AddListener(CloseCashRecord);
            closeCashTipsButton.onClick.AddListener(CloseCashTips);

            haveOpenGetCashButton.onClick.AddListener(OpenCashView);

            Instance = this;
            deviceInfo = DeviceInfo.Instance;

            fillInfo.SetActive(false);
            SubInfo.SetActive(false);
            // getAD must have a child named Icon, and cashTips must have at least one child, which
            // is the panel that scales in and out.
            getADIcon = getAD.transform.Find("Icon").gameObject;
            cashTips.SetActive(false);
            cashTipsObj = cashTips.transform.GetChild(0);

            haveOne.SetActive(false);
            mask.SetActive(false);
            waitOpen.SetActive(false);
            haveOpen.SetActive(false);
            getAD.SetActive(false);
            getCash.SetActive(false);
            cashRecord.SetActive(false);
            getCashRecordButton.gameObject.SetActive(false);

            // The icon tilts to -30, 15, -30, 15, -30, 15 and then -11 degrees, 0.05 seconds each,
            // then rests for 1 second. Yoyo looping plays the sequence backward on alternate loops
            // without end, and it stays paused until RefreshState or another caller plays it.
            getADAnim = DOTween.Sequence();
            getADAnim
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, -animEuler), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, animEuler / 2), animTime))
                .Append(getADIcon.transform.DORotate(new Vector3(0, 0, -11), animTime))
                .AppendInterval(1).SetLoops(-1, LoopType.Yoyo)
                .Pause();
            // Writes a zero balance under the PlayerId last stored in PlayerPrefs and shows 0
            // before any server reply.
            SetPlayerMoney(0);
            Hide();
        }

        private void SendGetRedPackInfoMsg()
        {
            var req = new CGRedPackInfo();
            req.SendMessage();
        }

        /// <summary>
        /// Drains one buffered reply per frame, so replies queued together are handled over
        /// consecutive frames. The payload is decoded as UTF-8 JSON and parsed into the class that
        /// matches message.Type; other types go to MessageManager.
        /// </summary>
        private void Update()
        {
            if (!isInit)
            {
                return;
            }

            if (!NetworkManager.HasBufferedMessage())
                return;
            var message = NetworkManager.GetBufferedMessage();
            string txt = System.Text.Encoding.UTF8.GetString(message.Payload);
            if (isOpenLog)
            {
                Debug.Log("收到服务器消息->" + message.Type);
                Debug.Log("收到服务器消息->" + txt);
            }

            if (message.Type == "redPackInfo") //红包信息
            {
                var res = JsonUtility.FromJson<GCRedPackInfo>(txt);
                // Server amounts are in cents, so a redPackTotal of 2550 sets a balance of 25.5.
                IsInitSuccess = true;
                isHaveRedCash = res.redPackExist;
                currRedPacketInterval = failedRedPacketInterval;
                SetPlayerMoney(res.redPackTotal / 100.0f);
                playerId = res.id;
                if (isOpenLog)
                {
                    Debug.Log("用户ID:" + playerId);
                }

                // playerId must be non-null here; the stored value keys the balance in
                // GetPlayerMoney and SetPlayerMoney.
                PlayerPrefs.SetString("PlayerId", playerId.ToString());
                // The steps run after the state above is set, so the record request, button
                // refresh, listener notice and CheckRedPacket all see the new values;
                // CheckRedPacket may then send redPackRand.
                RequestCashRecord();
                RefreshState();
                if (redPacketListener != null)
                {
                    redPacketListener.onInitSuccess();
                }

                CheckRedPacket();
            }
            else if (message.Type == "redPackRand") //触发红包指令
            {
                var res = JsonUtility.FromJson<GCRedPackRand>(txt);
                isHaveRedCash = res.redPackExist;
                // A granted packet adds the buff and shows the popup without a click; an empty
                // reply tells BallModel that no packet came.
                if (res.redPackExist)
                {
                    currRedPacketInterval = successRedPacketInterval;
                    Singleton<BallModel>.Instance.PlayHongBaoLaiLe();
                    LogManager.LogError("server redPackRand back add buff");
                    var paragrams = new ArrayList();
                    paragrams.Add(BallBuffType.red);
                    Singleton<NResponder>.Instance.dispatchEvent("addbuff", paragrams);
                    ShowWaitOpen();
                }
                else
                {
                    currRedPacketInterval = failedRedPacketInterval;
                    Singleton<BallModel>.Instance.NoRedPackCheck();
                }
            }
            else if (message.Type == "redPackGain") //抢到红包
            {
                var res = JsonUtility.FromJson<GCRedPackGain>(txt);
                isHaveRedCash = res.redPackExist;
                LogManager.LogWarning("redPackGain,", res.amount);
                lastReceiveRedTime = DateTime.Now;
                IsClickOpen = false;
                // In this mode the amount and total go to the lottery signal instead of the popup,
                // and the stored balance is not updated here.
                if (Singleton<BallModel>.Instance.IsTurnGetRed)
                {
                    Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
                    Singleton<BallSignalManager>.Instance.ViewSignalManager.BallTurnStartLotterySignal.Dispatch(
                        res.amount / 100.0f, res.redPackTotal / 100.0f);
                }
                else
                {
                    SetPlayerMoney(res.redPackTotal / 100.0f);
                    ShowHaveOpen(res.amount / 100.0f);

                    // Level or video progress advances only when the packet held a non-zero
                    // amount.
                    if (res.amount != 0)
                    {
                        RefreshLevelAndVideo();
                    }
                }

                var paragrams = new ArrayList();
                paragrams.Add(BallBuffType.red);
                Singleton<NResponder>.Instance.dispatchEvent("removebuff", paragrams);
            }
            else if (message.Type == "redPackDraw") //提交提现申请
            {
                var res = JsonUtility.FromJson<GCRedPackDraw>(txt);

                // The balance is updated before the registered callback runs, so ReceiveSubResult
                // reads the new playerMoney.
                SetPlayerMoney(res.redPackTotal / 100.0f);

                if (msgHandleDic.ContainsKey(message.Type))
                {
                    msgHandleDic[message.Type](res);
                }
            }
            else if (message.Type == "redPackDrawRecord") //提现记录
            {
                var res = JsonUtility.FromJson<GCRedPackDrawRecord>(txt);

                isHaveDrawRecord = res.recordExist;
                if (isHaveDrawRecord)
                {
                    if (lastCashRecord == null)
                    {
                        lastCashRecord = new CashRecord();
                    }

                    // createTime is in milliseconds since the Unix epoch, and adding it to 08:00
                    // on 1970-01-01 gives wall time eight hours ahead of UTC, so 0 becomes
                    // 1970-01-01 08:00:00; ToString formats it with the current culture.
                    lastCashRecord.cashDate = new DateTime(1970, 1, 1, 8, 0, 0).AddMilliseconds(res.createTime)
                        .ToString();
                    lastCashRecord.cashNum = res.amount;
                    lastCashRecord.cashID = res.orderId;
                    // completed is stored as isShenHe, and OpenCashRecord shows
                    // CashRecordShenHeZhong only while it is false.
                    lastCashRecord.isShenHe = res.completed;
                    RefreshState();
                    if (isDrawCashView)
                    {
                        OpenCashRecord();
                    }
                }
                else
                {
                    // Without any record, a request made from the cash view opens the record
                    // screen instead of the popup.
                    if (isDrawCashView)
                    {
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                            { UIName = UIDefine.Name.RedPacketTiXianJiLu });
                    }
                }
            }
            else
            {
                MessageManager.Instance.DispatchMessage(message);
            }
        }

        /// <summary>
        /// Advances local progress for the packet type that was opened, then saves it and sends a
        /// refresh event. The video type adds one to the daily count and stamps the claim time. The
        /// level type moves the received reward to the next entry of RedPacketLevelList.
        /// </summary>
        public void RefreshLevelAndVideo()
        {
            if (Singleton<ImportedActivityModel>.Instance.OpenRedPacketType == OpenRedPacketType.VideoRedPacket)
            {
                Singleton<ImportedActivityModel>.Instance.localActivityData.videoRedPacketData.dailyCount += 1;

                Singleton<ImportedActivityModel>.Instance.localActivityData.videoRedPacketData.lastClaimTime =
                    ManagerMediator.SystemTimeManager.ServerTime;

                Singleton<ImportedActivityModel>.Instance.SaveData();

                Singleton<NResponder>.Instance.dispatchEvent("videoRefreshUI", null);
            }
            else if (Singleton<ImportedActivityModel>.Instance.OpenRedPacketType == OpenRedPacketType.LevelRedPacket)
            {
                // Example: for the list [5,10,20], a reward of 10 gives index 1, and 3 > 2 moves
                // it to 20; a reward of 20 gives index 2 and becomes -1; a reward missing from the
                // list gives -1 and moves to the first entry.
                var index = TableTemplateRedPacketLevel.RedPacketLevelList.IndexOf(
                    Singleton<ImportedActivityModel>.Instance.localActivityData.levelRedPacketData
                        .receievedLevelReward);
                if (TableTemplateRedPacketLevel.RedPacketLevelList.Count > index + 1)
                {
                    Singleton<ImportedActivityModel>.Instance.localActivityData.levelRedPacketData
                            .receievedLevelReward =
                        TableTemplateRedPacketLevel.RedPacketLevelList[index + 1];
                }
                else
                {
                    Singleton<ImportedActivityModel>.Instance.localActivityData.levelRedPacketData
                        .receievedLevelReward = -1;
                }

                LogManager.LogError("receievedLevelReward-",
                    Singleton<ImportedActivityModel>.Instance.localActivityData.levelRedPacketData
                        .receievedLevelReward);

                Singleton<ImportedActivityModel>.Instance.SaveData();

                Singleton<NResponder>.Instance.dispatchEvent("levelRedPackRefresh", null);
            }
        }

        /// <summary>
        /// Remembers whether the caller is the cash view, which decides how the record reply is
        /// presented; the flag holds until the next call.
        /// </summary>
        public void RequestCashRecord(bool isCashView = false)
        {
            isDrawCashView = isCashView;
            var req = new CGRedPackDrawRecord();
            req.SendMessage();
        }

        /// <summary>
        /// Keeps one callback per message type, and a second registration replaces the first.
        /// </summary>
        private void AddListener(string msgPath, Action<GCBase> action)
        {
            if (!msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Add(msgPath, action);
                return;
            }

            msgHandleDic[msgPath] = action;
        }

        private void RemoveListener(string msgPath)
        {
            if (msgHandleDic.ContainsKey(msgPath))
            {
                msgHandleDic.Remove(msgPath);
            }
        }

        /// <summary>
        /// A non-null playerId, set from the redPackInfo reply, is taken as a live session.
        /// </summary>
        private bool isConnectServer()
        {
            return playerId != null;
        }

        public void Show()
        {
            RedEnvelope.SetActive(true);
        }

        public void Hide()
        {
            RedEnvelope.SetActive(false);
        }

        public void SetWaitOpenTriggerInterval(float _waitOpenTriggerInterval)
        {
            waitOpenTriggerInterval = _waitOpenTriggerInterval;
        }

        /// <summary>
        /// Stores the threshold first, so OpenCashTips uses it even when fewer than three texts are
        /// bound and the labels stay unchanged.
        /// </summary>
        public void SetMaxCashLimit(int num)
        {
            canGetCashLimit = num;
            if (cashMaxNumTexts.Length < 3)
            {
                Debug.LogError("Prefab未绑定");
                return;
            }

            cashMaxNumTexts[0].text = string.Format("满{0}元可以提现", num);
            cashMaxNumTexts[1].text = string.Format("提现金额：{0}元", num);
            cashMaxNumTexts[2].text = string.Format("红包金额达到{0}.00元方可提现", num);
        }

        public void SetGetRedPacketTips(string desc)
        {
            if (getRedPacketTip1 == null)
            {
                Debug.LogError("Prefab未绑定");
                return;
            }

            getRedPacketTip1.text = desc;
            getRedPacketTip2.text = desc;
        }

        /// <summary>
        /// Reads the balance saved by SetPlayerMoney under the stored PlayerId, falling back to
        /// playerId. playerId must be non-null, because the fallback string is built before the
        /// lookup.
        /// </summary>
        public float GetPlayerMoney()
        {
            return PlayerPrefs.GetFloat(PlayerPrefs.GetString("PlayerId", playerId.ToString()) + "PlayerMoney", 0);
        }

        /// <summary>
        /// Zero and negative amounts are clamped to 0. The key is the stored PlayerId plus
        /// PlayerMoney, or just PlayerMoney when no id is stored yet. Each call dispatches the new
        /// balance to the main UI signal.
        /// </summary>
        public void SetPlayerMoney(float _num)
        {
            string id = PlayerPrefs.GetString("PlayerId", "");
            if (_num <= 0)
            {
                cashNum.text = "0元";
                playerMoney = 0;
                PlayerPrefs.SetFloat(id + "PlayerMoney", 0);
            }
            else
            {
                cashNum.text = _num + "元";
                playerMoney = _num;
                PlayerPrefs.SetFloat(id + "PlayerMoney", _num);
            }

            Singleton<BallSignalManager>.Instance.ViewSignalManager.IdiomMainRedPacketMoneySignal.Dispatch(playerMoney);
        }

        private void RequestAD()
        {
            var req = new CGRedPackRand();
            req.SendMessage();
        }

        /// <summary>
        /// Does nothing before Init. It shows one of getAD and getCash, starting the shake for
        /// getAD, and shows the record buttons only when a record exists.
        /// </summary>
        public void RefreshState(bool isRefreshButton = true, bool isCanPlayRedPacketAnimation = true)
        {
            if (!isInit)
            {
                return;
            }

            getAD.SetActive(false);
            getCash.SetActive(false);

            if (isHaveRedCash)
            {
                getAD.SetActive(true);
                getADAnim.Play();
            }
            else
            {
                getCash.SetActive(true);
            }

            getCashRecordButton.gameObject.SetActive(isHaveDrawRecord);
            cashRecordBtn.gameObject.SetActive(lastCashRecord != null);

            Singleton<BallSignalManager>.Instance.ViewSignalManager.BallMainUIRedPacketRefreshSignal.Dispatch(
                new RedPacketButtonParameter
                {
                    IsCanPlayRedPacketAnimation = isCanPlayRedPacketAnimation, IsRefreshButton = true
                });
            Singleton<BallModel>.Instance.IsPopupBigRedPacket = false;
        }

        /// <summary>
        /// Shows the opened popup as a plain balance view: the per-packet amount is hidden, the
        /// balance label moves to y 200, and ShowNative(10) runs once the grow animation ends.
        /// </summary>
        public void GetCashHandler()
        {
            mask.SetActive(true);
            ObjShowAnim(haveOpen.transform, true).OnComplete(() =>
            {
                Singleton<BallModel>.Instance.ShowNative(10);
            });
            currRedNum.gameObject.SetActive(false);
            allRedNum.text = "余额：" + playerMoney + "元";
            allRedNum.transform.localPosition = new Vector3(0, 200, 0);
        }

        public void GetADHandler(bool isClick = false)
        {
            ShowWaitOpen(isClick);
        }

        /// <summary>
        /// A click records the time, stops BallModel's packet check, clears IsClickOpen and reloads
        /// the native ad before showing the popup. The final refresh suppresses the button
        /// animation only for clicks.
        /// </summary>
        private void ShowWaitOpen(bool isClick = false)
        {
            if (isClick)
            {
                Singleton<BallModel>.Instance.LastGetRedPacketTime = ManagerMediator.SystemTimeManager.ServerTime;
                Singleton<BallModel>.Instance.StopCheckRedPackage();
                mask.SetActive(true);
                ObjShowAnim(waitOpen.transform, true);
                haveOpen.SetActive(false);
                getADAnim.Play();

                Instance.IsClickOpen = false;

                LogManager.LogWarning("ShowWaitOpen");

                Singleton<BallModel>.Instance.IsNeedShowNative = false;
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;
            }

            RefreshState(false, !isClick);
        }

        /// <summary>
        /// Swaps the popups at once: the unopened popup shrinks and then deactivates while the
        /// opened one grows. Resetting isHaveOneAnimHavePlay lets ShowHaveOneAnim play again.
        /// </summary>
        public void ShowHaveOpen(float moneyNum)
        {
            isHaveOneAnimHavePlay = false;
            getADAnim.Pause();
            mask.SetActive(true);
            ObjShowAnim(waitOpen.transform, false).OnComplete(() =>
            {
                waitOpen.SetActive(false);
                Singleton<BallModel>.Instance.ShowNative(10);
            });
            ObjShowAnim(haveOpen.transform, true);
            currRedNum.text = moneyNum + "元";
            allRedNum.text = "余额：" + playerMoney + "元";
            currRedNum.gameObject.SetActive(true);
            RefreshState();
        }

        /// <summary>
        /// Handles whichever popups are active. The opened popup closes at once and restarts
        /// BallModel's packet check. The unopened one counts the close, reports it and hides after
        /// it shrinks, and restarts the check timer only when BallMain is showing.
        /// </summary>
        private void CloseRedEnvelope()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            if (haveOpen.activeSelf)
            {
                haveOpen.SetActive(false);
                mask.SetActive(false);
                // Cleared after it runs, so a later close does not repeat it.
                if (CloseRedEnvelopeAction != null)
                {
                    CloseRedEnvelopeAction();
                    CloseRedEnvelopeAction = null;
                }

                Singleton<BallModel>.Instance.IsNeedShowNative = false;
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
                IdiomSDKManager.isShowNative = false;

                Singleton<BallModel>.Instance.CheckRedPackage();
            }

            if (waitOpen.activeSelf)
            {
                Singleton<BallModel>.Instance.AddCloseOpenTime();
                AllSDKManager.CloseRedReport();
                ObjShowAnim(waitOpen.transform, false).OnComplete(() =>
                {
                    waitOpen.SetActive(false);
                    mask.SetActive(false);
                    if (CloseRedEnvelopeAction != null)
                    {
                        CloseRedEnvelopeAction();
                        CloseRedEnvelopeAction = null;
                    }
                });
                if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BallMain))
                {
                    Singleton<BallModel>.Instance.RestartCheckRedPackageTime();
                }
            }

            RefreshState(true, false);
        }

        private bool isHaveOneAnimHavePlay;

        /// <summary>
        /// Plays once until ShowHaveOpen resets the flag. The badge drops from y 452 to 252 in 0.5
        /// s, waits 0.5 s, then shrinks to 0.3 while flying to the getAD button in 0.5 s, then
        /// hides and resumes the shake.
        /// </summary>
        private void ShowHaveOneAnim()
        {
            if (isHaveOneAnimHavePlay)
            {
                return;
            }

            haveOne.transform.localPosition = new Vector3(0, 452, 0);
            haveOne.transform.localScale = Vector3.one;
            haveOneAnim = DOTween.Sequence();
            haveOneAnim
                .Append(haveOne.transform.DOLocalMoveY(haveOne.transform.localPosition.y - 200, 0.5f))
                .AppendInterval(0.5f)
                .Append(haveOne.transform.DOScale(Vector3.one * 0.3f, 0.5f))
                .Join(haveOne.transform.DOMove(getAD.transform.position, 0.5f))
                .OnComplete(() =>
                {
                    haveOne.gameObject.SetActive(false);
                    mask.gameObject.SetActive(false);
                    getADAnim.Play();
                });
            haveOne.SetActive(true);
            haveOneAnim.Play();
            isHaveOneAnimHavePlay = true;
        }

        /// <summary>
        /// Showing activates the object and grows it from 0.5 to full scale in 0.5 s. Hiding
        /// shrinks it from 1 to 0.1 in 0.2 s but leaves it active, so callers deactivate it in
        /// OnComplete on the returned tween.
        /// </summary>
        private DG.Tweening.Tween ObjShowAnim(Transform obj, bool state)
        {
            if (state)
            {
                obj.gameObject.SetActive(true);
                obj.localScale = Vector3.one * 0.5f;
                return obj.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack);
            }

            obj.localScale = Vector3.one * 1f;
            return obj.DOScale(Vector3.one * 0.1f, 0.2f).SetEase(Ease.InBack);
        }

        /// <summary>
        /// Chooses between requesting a gain and handing the tap to the listener. A click within
        /// 15000 ServerTime units of the last one is ignored while IsClickOpen is set.
        /// </summary>
        private void WaitOpenHandler()
        {
            if (ManagerMediator.SystemTimeManager.ServerTime - Singleton<BallModel>.Instance.LastClickRedOpenTime > 15000)
            {
                IsClickOpen = false;
            }

            if (IsClickOpen) return;

            LogManager.LogError("click open");
            IsClickOpen = true;
            Singleton<BallModel>.Instance.LastClickRedOpenTime = ManagerMediator.SystemTimeManager.ServerTime;


            // A gain request later than the last gain reply sends another request; otherwise,
            // including at start when both times are equal, listener.onOpen runs. Example: a
            // request at 10:00:05 and a reply at 10:00:02 give 3 seconds and call OpenRedPacket,
            // while a reply at 10:00:06 gives -1 and calls the listener.
            if ((lastQequestRedTime - lastReceiveRedTime).TotalSeconds > 0)
            {
                Singleton<BallModel>.Instance.IsTurnGetRed = false;
                OpenRedPacket();
            }
            else
            {
                if (redPacketListener != null)
                {
                    redPacketListener.onOpen();
                }
            }
        }

        private void OpenCashView()
        {
            CloseRedEnvelope();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                { UIName = UIDefine.Name.MoneyMain });
        }

        /// <summary>
        /// Zero means use canGetCashLimit. With a limit of 30, a balance of 31.2 opens the form
        /// directly, while 12.5 shows the tip popup with the required amount.
        /// </summary>
        public void OpenCashTips(int cashLimit = 0)
        {
            cashLimit = cashLimit == 0 ? canGetCashLimit : cashLimit;
            getCashLimit = cashLimit;
            cashMaxNumTexts[1].text = string.Format("提现金额：{0}元", cashLimit);
            if (playerMoney >= cashLimit)
            {
                ShowFillInfo();
                return;
            }

            cashMaxNumTexts[2].text = string.Format("红包金额达到{0}.00元方可提现", cashLimit);
            cashTips.SetActive(true);
            ObjShowAnim(cashTipsObj, true);
        }

        private void CloseCashTips()
        {
            ObjShowAnim(cashTipsObj, false).OnComplete(() => { cashTips.SetActive(false); });
        }

        private void ShowFillInfo()
        {
            // The native ad is reloaded only when one is showing; then the form grows in over the
            // mask.
            Singleton<BallModel>.Instance.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }

            mask.SetActive(true);
            ObjShowAnim(fillInfo.transform, true);
        }

        private void ShowSubInfo()
        {
            mask.SetActive(true);
            ObjShowAnim(SubInfo.transform, true);
        }

        private bool isHaveSub;

        /// <summary>
        /// isHaveSub blocks repeat submits until ReceiveSubResult or the network error handler
        /// clears it. The fields are checked in order and the first problem stops the submit; the
        /// phone must be exactly 11 characters long, though its characters are not checked.
        /// </summary>
        private void OnSubInfoHandle()
        {
            if (isHaveSub)
            {
                return;
            }

            if (nameInput.text == "")
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入姓名");
                return;
            }

            if (acountInput.text == "")
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入支付宝账号");
                return;
            }

            if (phoneInput.text == "")
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入手机号");
                return;
            }

            if (phoneInput.text.Length != 11)
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("请输入正确的手机号");
                return;
            }

            isHaveSub = true;
            // The amount is sent in cents, so a limit of 30 becomes 3000.
            var req = new CGRedPackDraw(getCashLimit * 100, acountInput.text, nameInput.text, phoneInput.text);
            req.SendMessage();
        }

        /// <summary>
        /// On success, the confirmation popup shows the account and an id made of the first eight
        /// order-id characters plus playerId, so orderId needs at least eight characters. The
        /// balance labels are redrawn either way from playerMoney, which Update has already set,
        /// and the record is fetched again after a success.
        /// </summary>
        private void ReceiveSubResult(GCBase msg)
        {
            isHaveSub = false;
            var message = msg as GCRedPackDraw;
            if (message.success)
            {
                ShowSubInfo();
                acountText.text = acountInput.text + "（已绑定）";
                idText.text = message.orderId.Substring(0, 8) + playerId;

                if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.MoneyMain))
                {
                    Singleton<ActivitySignalManager>.Instance.ViewSignalManager.RedPacketRefreshSignal
                        .Dispatch(message.redPackTotal / 100.0f);
                }
            }
            else
            {
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("提交失败！");
            }

            RefreshState();
            allRedNum.text = "余额：" + playerMoney + "元";
            cashNum.text = playerMoney + "元";
            if (message.success)
            {
                RequestCashRecord();
            }
        }

        private void CloseInfo()
        {
            // The mask drops at once, and each open panel shrinks and then deactivates.
            mask.SetActive(false);
            if (fillInfo.activeSelf)
            {
                ObjShowAnim(fillInfo.transform, false).OnComplete(() => { fillInfo.SetActive(false); });
            }

            if (SubInfo.activeSelf)
            {
                ObjShowAnim(SubInfo.transform, false).OnComplete(() => { SubInfo.SetActive(false); });
            }

            if (cashRecord.activeSelf)
            {
                CloseCashRecord();
            }
        }

        private void OpenCashRecord()
        {
            if (lastCashRecord == null) return;
            mask.SetActive(true);
            ObjShowAnim(cashRecord.transform, true);
            recordID.text = "订单号:" + lastCashRecord.cashID;
            recordDate.text = "日期:" + lastCashRecord.cashDate;
            // Amounts are stored in cents, so 1500 shows as 15.
            recordCashNum.text = "金额:" + lastCashRecord.cashNum / 100.0f + "元";
            CashRecordShenHeZhong.gameObject.SetActive(!lastCashRecord.isShenHe);
        }

        private void CloseCashRecord()
        {
            mask.SetActive(false);
            ObjShowAnim(cashRecord.transform, false).OnComplete(() => { cashRecord.SetActive(false); });
        }

        //创建一个毫秒时间戳
        public static long GetTimeStamp()
        {
            // Milliseconds since 1970-01-01 UTC, used as the timestamp of each signed request.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
        }

        //生成签名
        public static string GetMd5Sign(string input)
        {
            // 创建一个 MD5 
            var md5 = System.Security.Cryptography.MD5.Create();

            // 将输入字符串转换成字节数组并计算哈希数据
            byte[] data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

            // 创建一个 Stringbuilder 来收集字节并创建字符串
            var sBuilder = new System.Text.StringBuilder();

            // 循环遍历哈希数据的每一个字节并格式化为十六进制字符串
            for (int i = 0; i < data.Length; i++)
            {
                // Two lowercase hex digits per byte, so the 16-byte digest becomes 32 characters
                // and 0x0A becomes 0a.
                sBuilder.Append(data[i].ToString("x2"));
            }

            return sBuilder.ToString();
        }

        /// <summary>
        /// Base for every request. Subclasses set path in their constructor, and SendMessage posts
        /// the JSON of their public fields to url plus redPack.htm?action= and the path, also
        /// passing path to NetworkManager.
        /// </summary>
        protected abstract class RedPacketCGBase : CGBase
        {
            protected string path;
            /// <summary>
            /// Appended last to each signature string; because it is protected and not marked
            /// SerializeField, JsonUtility leaves it out of the body, as it does path.
            /// </summary>
            protected string Md5Key = "YOUR_MD5_KEY";

            public void SendMessage(int timeout = 5000)
            {
                // Without a playerId, requests other than login first send a redPackInfo request.
                if (!Instance.isConnectServer() && path != "login")
                {
                    Instance.SendGetRedPackInfoMsg();
                }

                base.SendMessage(timeout);
                NetworkManager.SendMessage(Instance.url + "redPack.htm?action=" + path, path,
                    System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(this)), timeout);
            }
        }

        /// <summary>
        /// The signature input is gamePackage, id and timestamp joined without separators, then the
        /// key. With package a.b, device X and timestamp 1000, the prefix is a.bX-a.b1000.
        /// </summary>
        protected class CGRedPackInfo : RedPacketCGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;

            public CGRedPackInfo()
            {
                path = "redPackInfo";
                // id joins the device UDID and the app identifier with a hyphen, the same way in
                // every request.
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                var str = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(str);
                LogManager.LogError("md5:", sign);
            }
        }

        /// <summary>
        /// Adds redPackStrategy from GetFakerPackName to both the body and the signature; the
        /// signed pieces follow alphabetical field order, as in the other requests.
        /// </summary>
        protected class CGRedPackRand : RedPacketCGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;
            public string redPackStrategy;

            public CGRedPackRand()
            {
                path = "redPackRand";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                redPackStrategy = Instance.GetFakerPackName();
                var str = gamePackage + id + redPackStrategy + timestamp + Md5Key;
                sign = GetMd5Sign(str);
            }
        }

        /// <summary>
        /// Signs the same fields as the info request; only the path differs.
        /// </summary>
        protected class CGRedPackGain : RedPacketCGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;

            public CGRedPackGain()
            {
                path = "redPackGain";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                var str = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(str);
            }
        }

        /// <summary>
        /// Signs every field the server receives, in alphabetical order of field name, with amount
        /// written as an integer number of cents.
        /// </summary>
        protected class CGRedPackDraw : RedPacketCGBase
        {
            public string id;
            public string gamePackage;
            public int amount;
            public string alipayAccount;
            public string realName;
            public string mobilePhone;
            public long timestamp;
            public string sign;

            public CGRedPackDraw(int _amount, string _alipayAccount, string _realName, string _mobilePhone)
            {
                path = "redPackDraw";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                amount = _amount;
                alipayAccount = _alipayAccount;
                realName = _realName;
                mobilePhone = _mobilePhone;
                timestamp = GetTimeStamp();
                var str = alipayAccount + amount + gamePackage + id + mobilePhone + realName + timestamp + Md5Key;
                sign = GetMd5Sign(str);
            }
        }

        /// <summary>
        /// Signs the same fields as the info request; only the path differs.
        /// </summary>
        protected class CGRedPackDrawRecord : RedPacketCGBase
        {
            public string id;
            public string gamePackage;
            public long timestamp;
            public string sign;

            public CGRedPackDrawRecord()
            {
                path = "redPackDrawRecord";
                id = NetworkManager.GetUDID() + "-" + Application.identifier;
                gamePackage = Application.identifier;
                timestamp = GetTimeStamp();
                var str = gamePackage + id + timestamp + Md5Key;
                sign = GetMd5Sign(str);
            }
        }
    }
}
