/*
 * Receives server messages, decodes their UTF-8 JSON payloads and hands each one to a typed
 * handler. The handlers are the phone-chip methods in ChipHandleMessage or the private
 * beginner-draw handlers below. Callers register one Action per message type when they send a
 * request, and the matching response invokes it. Any response with a nonzero errorCode skips the
 * handlers, drops every registered callback and shows a prompt. The file also holds two static
 * helpers: a millisecond Unix timestamp and an MD5 hex digest.
 */
using com.bribevex.Common;
using com.bribevex.Activity;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Http;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class MessageManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only. A second component's Awake leaves this pointing at the first.
    /// </summary>
    public static MessageManager Instance;
    public static bool IsInitSuccess = false;

    /// <summary>
    /// Holds the errorCode of the most recently dispatched message, which is 0 after a successful
    /// one.
    /// </summary>
    public int errorCode;
    private bool isInit = false;
    public bool isOpenLog = false;

    /// <summary>
    /// Maps a message type string to a single callback, so a later AddListener for the same type
    /// replaces the earlier one.
    /// </summary>
    private Dictionary<string, Action> msgHandleDic = new Dictionary<string, Action>();

    private void Awake()
    {
        if (Instance != null)
        {
            return;
        }
        Instance = this;
    }

    public void DispatchMessage(Message message)
    {
        // The payload is parsed twice: once as ActivityGCBase to read errorCode, then again as the
        // concrete response type inside the switch.
        var jsonText = Encoding.UTF8.GetString(message.Payload);
        var gameGCBase = JsonUtility.FromJson<ActivityGCBase>(jsonText);
        errorCode = gameGCBase.errorCode;
        if (errorCode != 0)
        {
            HandleError(errorCode);
            return;
        }
        // Types not listed in the switch are dropped silently.
        switch (message.Type)
        {
            case MessageType.PhoneInitMessage:
                var phoneInitMessage = JsonUtility.FromJson<GCPhoneInit>(jsonText);
                ChipHandleMessage.HandleMessage(phoneInitMessage);
                break;

            case MessageType.PhoneSignMessage:
                var phoneSignMessage = JsonUtility.FromJson<GCPhoneSign>(jsonText);
                ChipHandleMessage.HandleMessage(phoneSignMessage);
                break;

            case MessageType.PhoneDrawMessage:
                var phoneDrawMessage = JsonUtility.FromJson<GCPhoneDraw>(jsonText);
                ChipHandleMessage.HandleMessage(phoneDrawMessage);
                break;
            case MessageType.NewerAwardMessage:
                var awardMessage = JsonUtility.FromJson<GCNewerAward>(jsonText);
                HandleMessage(awardMessage);
                break;
            case MessageType.NewerAwardProgressMessage:
                var progressMessage = JsonUtility.FromJson<GCNewerAwardProgress>(jsonText);
                HandleMessage(progressMessage);
                break;
            case MessageType.NewerAwardRecordMessage:
                var recordMessage = JsonUtility.FromJson<GCNewerAwardRecord>(jsonText);
                HandleMessage(recordMessage);
                break;
            case MessageType.DailyBonusMessage:
                // Daily bonus has no handler method and goes straight to the DividSetItemSignal.
                Singleton<com.bribevex.Context.Game.Activity.ActivitySignalManager>.Instance.ViewSignalManager.DividSetItemSignal.Dispatch(JsonUtility.FromJson<GCDailyBonus>(jsonText));
                break;
            default:
                break;
        }
    }

    public void SendNewerAwardInitMsg(Action action)
    {
        var Message = new CGNewerAward();
        // The callback is registered before the request goes out, so it is already in place when
        // the response is dispatched.
        AddListener(MessageType.NewerAwardMessage, action);
        Message.SendMessage(5000);
    }

    public void SendNewerAwardDrawMsg(int taskId, Action action)
    {
        var Message = new CGNewerAwardProgress(taskId);
        AddListener(MessageType.NewerAwardProgressMessage, action);
        Message.SendMessage(5000);
    }

    public void SendNewerAwardRecordMsg()
    {
        new CGNewerAwardRecord().SendMessage(5000);
    }

    public void SendDailyBonusMsg()
    {
        new CGDailyBonus().SendMessage(5000);
    }

    private void HandleError(int errorCode)
    {
        // Clears every pending callback, not just the failed type's, so no callback fires after an
        // error.
        ClearListener();

        var prompt = ManagerMediator.DataManager.GetTableData<TableTemplateWrongTextDict>(errorCode);

        if (prompt == null)
        {
            // When the code has no entry in the wrong-text table, the raw code is shown instead,
            // e.g. "not exist code:42".
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("not exist code:" + errorCode);
            return;
        }

        Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(prompt.Content);
    }

    private void HandleMessage(GCNewerAward gcNewerAward)
    {
        Singleton<ImportedActivityModel>.Instance.serverActivityData.gcNewerAward = gcNewerAward;
        InvokeListener(MessageType.NewerAwardMessage);
        // This callback fires once and is then removed.
        RemoveListener(MessageType.NewerAwardMessage);
    }

    private void HandleMessage(GCNewerAwardProgress gcNewerAwardProgress)
    {
        // Unlike NewerAward, this callback stays registered until it is replaced or an error
        // clears it, so it fires on every later progress response.
        InvokeListener(MessageType.NewerAwardProgressMessage);
    }

    private void HandleMessage(GCNewerAwardRecord gcNewerAwardRecord)
    {
        // The record list is rebuilt from scratch on each response, then the record window opens.
        Singleton<ImportedActivityModel>.Instance.serverActivityData.AwardRecordWraps.Clear();
        foreach (var record in gcNewerAwardRecord.records)
        {
            Singleton<ImportedActivityModel>.Instance.serverActivityData.AwardRecordWraps.Add(new AwardRecordWrap(record.taskId, record.noticeTime));
        }
        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
            new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.NewerAwardRecord
            });
    }

    public void AddListener(string msgPath, Action action)
    {
        if (!msgHandleDic.ContainsKey(msgPath))
        {
            msgHandleDic.Add(msgPath, action);
        }
        else
        {
            msgHandleDic[msgPath] = action;
        }
    }

    public void RemoveListener(string msgPath)
    {
        if (msgHandleDic.ContainsKey(msgPath))
        {
            msgHandleDic.Remove(msgPath);
        }
    }

    private void InvokeListener(string msgPath)
    {
        if (msgHandleDic.ContainsKey(msgPath))
        {
            msgHandleDic[msgPath]?.Invoke();
        }
    }

    private void ClearListener()
    {
        msgHandleDic.Clear();
    }

    public static long GetTimeStamp()
    {
        // Counts milliseconds since 1970-01-01 using UTC now, so one second past the epoch gives
        // 1000.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
    }

    public static string GetMd5Sign(string _str)
    {
        StringBuilder builder = new StringBuilder();
        byte[] bytes = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(_str));
        for (int i = 0; i < bytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, so the 16-byte MD5 hash yields a
            // 32-character string.
            builder.Append(bytes[i].ToString("x2"));
        }

        return builder.ToString();
    }
}
