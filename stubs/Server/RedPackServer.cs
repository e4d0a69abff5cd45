// Stand-in for the red-packet server (not project code): the actions of RedPacketManager (redPackInfo, redPackRand,
// redPackGain, redPackDraw, redPackDrawRecord); amounts in fen, per player (the request's id).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Server
{
    public static class RedPackServer
    {
        // red packets a player can get a day, and the amount range of one (fen)
        public const int RedPacketsPerDay = 20;
        public const int MinAmount = 50;
        public const int MaxAmount = 150;

        public static string Answer(State state, string action, JsonElement request)
        {
            var player = state.PlayerOf(Text(request, "id"));
            var today = state.Clock.Now.Date;
            if (player.GainDay != today)
            {
                player.GainDay = today;
                player.GainsToday = 0;
            }
            switch (action)
            {
                case "redPackInfo":
                    return Json(new { id = player.Id, redPackExist = player.RedPacketWaiting, redPackTotal = player.Balance });
                case "redPackRand":
                    player.RedPacketWaiting = player.GainsToday < RedPacketsPerDay;
                    return Json(new { redPackExist = player.RedPacketWaiting });
                case "redPackGain":
                {
                    int amount = 0;
                    if (player.GainsToday < RedPacketsPerDay)
                    {
                        amount = player.Random.Next(MinAmount, MaxAmount + 1);
                        player.Balance += amount;
                        player.GainsToday++;
                        player.Gained[today] = player.Gained.GetValueOrDefault(today) + amount;
                    }
                    player.RedPacketWaiting = false;
                    return Json(new { redPackExist = false, amount, redPackTotal = player.Balance });
                }
                case "redPackDraw":
                {
                    int amount = request.TryGetProperty("amount", out var a) && a.ValueKind == JsonValueKind.Number ? a.GetInt32() : 0;
                    string phone = Text(request, "mobilePhone");
                    bool ok = amount > 0 && amount <= player.Balance && Text(request, "realName").Length > 0 &&
                              Text(request, "alipayAccount").Length > 0 && phone.Length == 11;
                    string orderId = "";
                    if (ok)
                    {
                        player.Balance -= amount;
                        orderId = state.Clock.Now.ToString("yyyyMMddHHmmss") + player.Withdrawals.Count.ToString("D3");
                        player.Withdrawals.Add(new Withdrawal { OrderId = orderId, Amount = amount, CreateTime = state.Clock.NowMs });
                    }
                    return Json(new { success = ok, orderId, redPackTotal = player.Balance });
                }
                case "redPackDrawRecord":
                {
                    if (player.Withdrawals.Count == 0)
                    {
                        return Json(new { recordExist = false });
                    }
                    var last = player.Withdrawals[player.Withdrawals.Count - 1];
                    // a withdrawal is paid out (reviewed) one day after it was made
                    bool completed = state.Clock.NowMs - last.CreateTime >= 86400000L;
                    return Json(new { recordExist = true, createTime = last.CreateTime, amount = last.Amount, orderId = last.OrderId, completed });
                }
            }
            return null;
        }

        public static string Text(JsonElement json, string name) =>
            json.ValueKind == JsonValueKind.Object && json.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : "";

        public static string Json(object value) => JsonSerializer.Serialize(value);
    }
}
