/*
 * Sends each request as a JSON POST with WWW, on a coroutine hosted by UnityMainThreadDispatcher,
 * and polls every frame until it is done or a real-time deadline passes. A successful reply is
 * queued as a Message tagged with the request type. An error or a timeout is logged and calls
 * errorHandlerAction, and nothing is queued. Readers drain the queue by calling HasBufferedMessage
 * and then GetBufferedMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.Http
{
    // HTTP 消息收发: 请求以 POST 发出, 回复按请求类型缓存, 由 RedPacketManager.Update 每帧取一条;
    // 请求失败或超时时调用 errorHandlerAction
    public static class NetworkManager
    {
        public static Action errorHandlerAction;

        private static readonly Queue<Message> _bufferedMessages = new Queue<Message>();
        private static readonly Dictionary<string, string> _headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };

        public static void Init()
        {
            // Init drops any replies still waiting from earlier requests.
            _bufferedMessages.Clear();
        }

        public static bool HasBufferedMessage()
        {
            return _bufferedMessages.Count > 0;
        }

        public static Message GetBufferedMessage()
        {
            // Queue.Dequeue throws when the queue is empty, so call HasBufferedMessage first.
            return _bufferedMessages.Dequeue();
        }

        public static void SendMessage(string url, string type, byte[] body, int timeoutMs)
        {
            SingletonMonoBehaviour<UnityMainThreadDispatcher>.Instance.StartCoroutine(Send(url, type, body, timeoutMs));
        }

        private static IEnumerator Send(string url, string type, byte[] body, int timeoutMs)
        {
            var www = new WWW(url, body, _headers);
            // realtimeSinceStartup is used so the deadline still passes while Time.timeScale is 0;
            // a timeoutMs of 5000 gives 5 seconds.
            float deadline = Time.realtimeSinceStartup + timeoutMs / 1000f;
            while (!www.isDone && Time.realtimeSinceStartup < deadline)
            {
                yield return null;
            }
            // A request that is still running at the deadline is abandoned by disposing www, and
            // it never adds a reply.
            if (!www.isDone || !string.IsNullOrEmpty(www.error))
            {
                LogManager.LogError("NetworkManager", type, url, www.isDone ? www.error : "timeout");
                www.Dispose();
                errorHandlerAction?.Invoke();
                yield break;
            }
            // Replies are queued in the order they finish, not the order the requests were sent.
            _bufferedMessages.Enqueue(new Message { Type = type, Payload = www.bytes });
            www.Dispose();
        }

        public static string GetUDID()
        {
            return UnitySingletonPersistent<PlatformDevice>.Instance.Udid;
        }
    }
}
