// Stand-in for the game server (not project code): the messages of ChipHandleMessage and MessageManager
// (PHONE_INIT, PHONE_SIGN, PHONE_DRAW, BEGINNER_DRAW_INFO, BEGINNER_DRAW, BEGINNER_DRAW_RECORD, DAILY_BONUS), per player (the id).
// A refused request answers errorCode (a row of the wrong_text_dict table: 2 bad request, 3 no chances left today).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Server
{
    public static class GameServer
    {
        public const int ErrorBadRequest = 2;
        public const int ErrorNoChanceToday = 3;

        // draws a day: 1 free + up to 5 for videos + up to 3 for red packets (GameConstantsConfig PHONE_*)
        public const int DrawsPerDay = 9;
        // the prizes of the chip turntable by position (the client's phone_draw_show rows), with their weights
        public static readonly (string type, int num, int weight)[] Prizes =
        {
            ("PHONE_CHIP", 1, 30), ("GOLD", 100, 25), ("RED_PACK_CHIP", 1, 20), ("PHONE_CHIP", 2, 10), ("GOLD", 500, 10), ("RED_PACK_CHIP", 5, 5),
        };
        // the newcomer award is drawn at 18:00 (ImportedActivityModel.CHOU_JIANG_KAI_JIANG_TIME)
        public const int AwardHour = 18;

        public static string Answer(State state, string action, JsonElement request)
        {
            var player = state.PlayerOf(RedPackServer.Text(request, "id"));
            var now = state.Clock.Now;
            if (player.DrawDay != now.Date)
            {
                player.DrawDay = now.Date;
                player.DrawsToday = 0;
            }
            // a missed day breaks the sign-in run
            if (player.SignMs != 0 && Day(player.SignMs) < now.Date.AddDays(-1))
            {
                player.SignDay = 0;
            }
            int round = (now.Date - player.FirstDay).Days + 1;
            if (player.AwardRound != round)
            {
                player.AwardRound = round;
                player.AwardProgress.Clear();
            }
            switch (action)
            {
                case "PHONE_INIT":
                    return RedPackServer.Json(new
                    {
                        errorCode = 0, playerId = player.Number, signDay = player.SignDay, signMs = player.SignMs,
                        drawCount = player.DrawsToday, redPackChip = player.RedPackChip, phoneChip = player.PhoneChip, serverTime = state.Clock.NowMs
                    });
                case "PHONE_SIGN":
                {
                    if (player.SignMs != 0 && Day(player.SignMs) == now.Date)
                    {
                        return Error(ErrorNoChanceToday);
                    }
                    player.SignDay = player.SignDay >= 7 ? 1 : player.SignDay + 1;
                    player.SignMs = state.Clock.NowMs;
                    int reward = player.SignDay;
                    player.PhoneChip += reward;
                    return RedPackServer.Json(new { errorCode = 0, playerId = player.Number, rewardNum = reward, signDay = player.SignDay, signMs = player.SignMs });
                }
                case "PHONE_DRAW":
                {
                    if (player.DrawsToday >= DrawsPerDay)
                    {
                        return Error(ErrorNoChanceToday);
                    }
                    player.DrawsToday++;
                    int pick = player.Random.Next(Prizes.Sum(p => p.weight)), pos = 0;
                    while (pick >= Prizes[pos].weight)
                    {
                        pick -= Prizes[pos].weight;
                        pos++;
                    }
                    var prize = Prizes[pos];
                    if (prize.type == "PHONE_CHIP") player.PhoneChip += prize.num;
                    if (prize.type == "RED_PACK_CHIP") player.RedPackChip += prize.num;
                    return RedPackServer.Json(new { errorCode = 0, playerId = player.Number, rewardType = prize.type, rewardNum = prize.num, pos });
                }
                case "BEGINNER_DRAW_INFO":
                    return RedPackServer.Json(new
                    {
                        errorCode = 0, playerId = player.Number, round, nextRound = round + 1,
                        drawData = player.AwardProgress.Select(p => new { id = p.Key, count = p.Value }).ToArray()
                    });
                case "BEGINNER_DRAW":
                {
                    if (!request.TryGetProperty("taskId", out var t) || t.ValueKind != JsonValueKind.Number || t.GetInt32() <= 0)
                    {
                        return Error(ErrorBadRequest);
                    }
                    int taskId = t.GetInt32();
                    player.AwardProgress.TryGetValue(taskId, out int count);
                    player.AwardProgress[taskId] = count + 1;
                    if (count == 0)
                    {
                        player.AwardRecords.Add((taskId, Clock.ToMs(now.Date.AddHours(AwardHour))));
                    }
                    return RedPackServer.Json(new { errorCode = 0, playerId = player.Number });
                }
                case "BEGINNER_DRAW_RECORD":
                    return RedPackServer.Json(new
                    {
                        errorCode = 0, playerId = player.Number,
                        records = player.AwardRecords.Select(r => new { r.taskId, r.noticeTime }).ToArray()
                    });
                // the dividend from the red packets gained (yuan): the player's yesterday / ever, everybody's today; the players
                // (first seen today, not gained today) and the first three as the rank_list rows 1..3
                case "DAILY_BONUS":
                {
                    var players = state.Players.OrderBy(p => p.Number).ToList();
                    return RedPackServer.Json(new
                    {
                        errorCode = 0, playerId = player.Number, yesterdayBonus = player.Gained.GetValueOrDefault(now.Date.AddDays(-1)) / 100.0,
                        historyBonus = player.Gained.Values.Sum() / 100.0, bonus = players.Sum(p => p.Gained.GetValueOrDefault(now.Date)) / 100.0,
                        bonusPerson = players.Count, newPerson = players.Count(p => p.FirstDay == now.Date),
                        waitPerson = players.Count(p => p.Gained.GetValueOrDefault(now.Date) == 0),
                        bonusProgress = (player.GainDay == now.Date ? player.GainsToday : 0) * 100.0 / RedPackServer.RedPacketsPerDay,
                        newRankList = players.Take(3).Select(p => new { id = p.Number, createDay = (now.Date - p.FirstDay).Days + 1 }).ToArray()
                    });
                }
            }
            return null;
        }

        static System.DateTime Day(long ms) => System.DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime.Date;

        static string Error(int code) => RedPackServer.Json(new { errorCode = code });
    }
}
