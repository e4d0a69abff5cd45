using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start and login, red packets and cash and the activities from the Player start; the red-packet and cash
    /// activities with BallModel.IsAllNotHave turned off, against the server stand-in.
    /// </summary>
    public class ActivityTests
    {
        /// <summary>
        /// Passed to RunWith so that the red-packet and cash activities run; plain Run plays
        /// without this flag.
        /// </summary>
        const string FlagOff = "--set BallModel.IsAllNotHave=false";
        /// <summary>
        /// Every run opens with these steps, and the screens and waits that follow count from the
        /// HUD they reach.
        /// </summary>
        static readonly string[] Start = { "wait 3", "click Start", "wait 3" };

        // Login → Start → the HUD with the role's level, score, gold and balls; the table holds the target and a wait
        // ball; every module context started once.
        [Fact]
        public void TheStartReachesTheHudWithEveryModuleStartedOnce()
        {
            var output = PlayerRun.Run(PlayerRun.NewDataFolder(), Start.Concat(new[] { "screen" }).ToArray());
            var hud = Screens(output).Last();

            Assert.Equal("1", Text(hud, "CurrentLevel/Value"));
            Assert.Equal("0", Text(hud, "CurrentScore/Value"));
            Assert.Equal("0", Text(hud, "Gold/Value"));
            Assert.Equal("x29", Text(hud, "NoScale/BallNum"));
            Assert.Equal("64", Text(hud, "Game3D/Sphere(Clone)/Label"));
            Assert.Equal("2", Text(hud, "ballContainer/Sphere(Clone)/Label"));
            foreach (var root in new[] { "GuangBoRoot", "BallRoot", "ActivityRoot", "LoginRoot", "PlayerRoot", "SceneRoot" })
                Assert.Single(hud, p => p == "GameRoot/" + root);
            Assert.DoesNotContain(hud, p => p.Contains("/Login/"));
            Assert.DoesNotContain("模块已经启动过", output);
        }

        // The login part: the modules' login steps run once; GotoLogin opens the login screen only before the login.
        [Fact]
        public void LoginRunsTheModulesLoginStepsOnceAndASecondGotoLoginIsRefused()
        {
            // The model is added to AllModelSingletons so that the login steps reach it and leave
            // their trace in Calls.
            var model = new CountingModel();
            var login = new LoginModel();
            int opened = 0;
            Action<OpenUICommand.CommandParam> onOpen = p => opened += p.UIName == UIDefine.Name.Login ? 1 : 0;
            // The listener counts only Login opens; it is removed in the finally block so later
            // tests do not call it.
            Singleton<UISignalManager>.Instance.OpenUISignal.AddListener(onOpen);
            ContextUtils.AllModelSingletons.Add(model);
            try
            {
                // Order matters: the first GotoLogin comes before the login and must open; the
                // last comes after it and must not.
                login.GotoLogin();
                login.Login();
                // The second Login must add nothing, which the exact Calls string below checks.
                login.Login();
                login.GotoLogin();
            }
            finally
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.RemoveListener(onOpen);
            }
            Assert.Equal(1, opened);
            Assert.Equal("before login after ", model.Calls);
        }

        // The red-packet start-up asks the server (redPackInfo) and, once it answered, goes on to the phone init and the
        // login; the HUD shows the balance the server keeps and the first level packet's level.
        [Fact]
        public void TheRedPacketStartUpReachesTheServerAndShowsItsBalance()
        {
            using (var server = new ServerRun())
            {
                var data = server.NewDataFolder();
                var first = PlayerRun.RunWith(data, FlagOff, Start.Concat(new[] { "screen" }).ToArray());
                // The redPackInfo reply must be logged before the PHONE_INIT one.
                Assert.True(first.IndexOf("收到服务器消息->redPackInfo") < first.IndexOf("收到服务器消息->PHONE_INIT"));
                Assert.Equal("0元", Text(Screens(first).Last(), "BallMain/MyRed/Value"));
                Assert.Equal("2关可领取", Text(Screens(first).Last(), "NoScale/LevelRedPacket/Tip"));

                // The role's id is taken from the first "id" field in the player's log; the gain
                // is then made at the server directly.
                var id = Regex.Match(first, "\"id\":\"([^\"]+)\"").Groups[1].Value;
                var gain = Post(server, "redPack.htm?action=redPackGain", "{\"id\":\"" + id + "\"}");
                var total = int.Parse(Regex.Match(gain, "\"redPackTotal\":(\\d+)").Groups[1].Value);

                // The second run shares the data folder, and its HUD must show the total the
                // server now holds. For example, 37 fen shows as "0.37元".
                var second = PlayerRun.RunWith(data, FlagOff, Start.Concat(new[] { "screen" }).ToArray());
                Assert.Equal(Yuan(total), Text(Screens(second).Last(), "BallMain/MyRed/Value"));
            }
        }

        // The HUD red packet → the envelope → Open runs the video, then the server's amount and the new balance show
        // and the balance is saved; a second tap on Open meanwhile asks for nothing. With that balance (over 0.20 元) the
        // video-packet button gives a packet, shows its cooldown, then gives a second; the level packet stays offered.
        [Fact]
        public void ARedPacketOpenedAfterTheVideoShowsTheAmountAndTheBalanceAndIsSaved()
        {
            string output, data;
            using (var server = new ServerRun())
            {
                data = server.NewDataFolder();
                var video = new[] { "click VideoRedPacket", "wait 1", "click WaitOpen/Open", "wait 1", "click HaveOpen/Close", "screen" };
                output = PlayerRun.RunWith(data, FlagOff, Start.Concat(new[]
                {
                    "click RedPacketButtonElementView/GetAD/Icon", "wait 1", "screen", "click WaitOpen/Open", "click WaitOpen/Open",
                    "wait 1", "screen", "click HaveOpen/Close"
                }).Concat(video).Concat(new[] { "wait 60" }).Concat(video).ToArray());
            }
            // screens[0] is the envelope before Open, screens[1] the opened packet, and screens[2]
            // and screens[3] the HUD after each video packet.
            var screens = Screens(output);
            Assert.Contains(screens[0], p => p.EndsWith("RedEnvelope/WaitOpen/Open"));
            var gains = Regex.Matches(output, "\"amount\":(\\d+),\"redPackTotal\":(\\d+)");
            // The server's first gain must come after the rewarded video has closed.
            Assert.True(output.IndexOf("rewarded video closed") < gains[0].Index);
            var amount = int.Parse(gains[0].Groups[1].Value);
            Assert.True(amount > 0);
            Assert.Equal(Yuan(amount), Text(screens[1], "HaveOpen/Money"));
            Assert.Equal("余额：" + Yuan(amount), Text(screens[1], "HaveOpen/Balance"));
            Assert.Equal(Yuan(amount), Text(screens[1], "BallMain/MyRed/Value"));
            Assert.Equal("满20元可以提现", Text(screens[1], "HaveOpen/GetCash/Limit"));
            // one packet for the double tap, then the two video packets, each followed by the cooldown
            Assert.Equal(3, gains.Count);
            Assert.EndsWith("后开启", Text(screens[2], "VideoRedPacket/Tip/Value"));
            Assert.EndsWith("后开启", Text(screens[3], "VideoRedPacket/Tip/Value"));
            Assert.Equal("2关可领取", Text(screens[3], "LevelRedPacket/Tip"));
            // The third gain's total is the final balance, which is saved in yuan. For example,
            // 137 fen is saved as "PlayerMoney": 1.37.
            var total = int.Parse(gains[2].Groups[2].Value);
            Assert.Matches("PlayerMoney\": *" + Regex.Escape((total / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture)),
                File.ReadAllText(Path.Combine(data, "playerprefs.json")));

            // at level 2, with the HUD made anew (45 s behind a full-screen screen): its level and video packets follow the claims
            using (var server = new ServerRun())
            {
                data = server.NewDataFolder();
                // Seeds the saved role at level 2 before the run. The inner JSON is escaped
                // because it is stored as a string value.
                File.WriteAllText(Path.Combine(data, "playerprefs.json"), "{\"Strings\": {\"1\": \"{\\\"Level\\\": 2}\"}}");
                var hud = Screens(PlayerRun.RunWith(data, FlagOff, Start.Concat(new[]
                {
                    "click GeXingHua", "wait 45", "click BallGeXingHua/Panel/Close", "wait 1",
                    "click LevelRedPacket", "wait 1", "click WaitOpen/Open", "wait 1", "click HaveOpen/Close",
                    "click VideoRedPacket", "wait 1", "click WaitOpen/Open", "wait 1", "click HaveOpen/Close", "screen"
                }).ToArray())).Last();
                Assert.Equal("5关可领取", Text(hud, "LevelRedPacket/Tip"));
                Assert.EndsWith("后开启", Text(hud, "VideoRedPacket/Tip/Value"));
            }
        }

        // Below the tier the tip shows; the form shows the chosen tier, refuses an empty name and a 10-digit phone; a
        // good form draws that tier from the balance and shows the order; drawing the whole balance leaves 0 on the HUD.
        [Fact]
        public void AWithdrawalIsRefusedBelowTheTierAndOnABadFormAndAGoodOneLowersTheBalance()
        {
            string output;
            using (var server = new ServerRun())
            {
                var data = server.NewDataFolder();
                // The tier list is overridden through the update config in the data folder, before
                // the player reads it.
                PlayerRun.SetUpdateConfig(data, "GameConstantsConfig",
                    PlayerRun.BuiltInConfig("GameConstantsConfig").Replace("\"1,10,20,50,100,200\"", "\"1,1,10,20,50\""));
                var openPacket = new[] { "click RedPacketButtonElementView/GetAD/Icon", "click WaitOpen/Open", "wait 1", "click HaveOpen/Close" };
                var withdraw = new[] { "click MyRed", "wait 0.5", "click Money0/Button", "click TiXianBtn", "wait 0.5" };
                // Screen order: [0] below the tier, [1] after an empty submit, [2] after the
                // 10-digit phone, [3] after the accepted form. The "wait 65" between the two
                // packets lets the packet button's cooldown pass.
                output = PlayerRun.RunWith(data, FlagOff, Start.Concat(withdraw).Concat(new[] { "screen", "click CashTips/Panel/Close", "click Panel/Back" })
                    .Concat(openPacket).Concat(new[] { "wait 65" }).Concat(openPacket).Concat(withdraw).Concat(new[]
                    {
                        "click FillInfo/Submit", "screen",
                        "type FillInfo/Name 张三", "type FillInfo/Account zs@example.com", "type FillInfo/Phone 1380000000",
                        "click FillInfo/Submit", "screen", "type FillInfo/Phone 13800000000", "click FillInfo/Submit", "wait 1", "screen"
                    }).ToArray());

                // the balance made exactly 1 yuan at the server; withdrawing it all leaves 0 on the HUD
                var id = "{\"id\":\"" + Regex.Match(output, "\"id\":\"([^\"]+)\"").Groups[1].Value + "\"";
                // Starts from the last total in the log, then gains at the server until the
                // balance reaches 100 fen.
                var rest = int.Parse(Regex.Matches(output, "\"redPackTotal\":(\\d+)").Last().Groups[1].Value);
                while (rest < 100)
                    rest = int.Parse(Regex.Match(Post(server, "redPack.htm?action=redPackGain", id + "}"), "\"redPackTotal\":(\\d+)").Groups[1].Value);
                // Draws away any excess at the server so the balance is exactly 100 fen. For
                // example, 137 is drawn down by 37 to 100.
                if (rest > 100)
                    Post(server, "redPack.htm?action=redPackDraw",
                        id + ",\"amount\":" + (rest - 100) + ",\"realName\":\"张三\",\"alipayAccount\":\"zs\",\"mobilePhone\":\"13800000000\"}");
                // A fresh run on the same data withdraws the whole 100 fen, which must leave "0元".
                var all = Screens(PlayerRun.RunWith(data, FlagOff, Start.Concat(withdraw).Concat(new[]
                {
                    "type FillInfo/Name 张三", "type FillInfo/Account zs@example.com", "type FillInfo/Phone 13800000000",
                    "click FillInfo/Submit", "wait 1", "screen"
                }).ToArray())).Last();
                Assert.Equal("0元", Text(all, "BallMain/MyRed/Value"));
            }
            var screens = Screens(output);
            Assert.Equal("红包金额达到1.00元方可提现", Text(screens[0], "CashTips/Panel/Tip"));
            Assert.DoesNotContain(screens[0], p => p.Contains("/FillInfo"));
            Assert.Equal("请输入姓名", Text(screens[1], "Prompt/Text"));
            Assert.Contains(screens[2], p => p == "UIRoot/Prompt/Text \"请输入正确的手机号\"");
            Assert.DoesNotContain(screens[2], p => p.Contains("/SubInfo"));

            // the tier (1 yuan = 100 fen) is drawn from the balance of the last red packet
            var before = int.Parse(Regex.Matches(output, "\"amount\":\\d+,\"redPackTotal\":(\\d+)").Last().Groups[1].Value);
            var draw = Regex.Match(output, "\"success\":true,\"orderId\":\"(\\d+)\",\"redPackTotal\":(\\d+)");
            Assert.Equal(before - 100, int.Parse(draw.Groups[2].Value));
            // Integer division gives whole yuan: 100 fen drawn shows as "提现金额：1元".
            Assert.Equal("提现金额：" + (before - int.Parse(draw.Groups[2].Value)) / 100 + "元", Text(screens[1], "FillInfo/Amount"));
            Assert.Equal("zs@example.com（已绑定）", Text(screens[3], "SubInfo/Account"));
            // Only the first 8 digits of the server's order id are compared with the start of the
            // shown id.
            Assert.StartsWith(draw.Groups[1].Value.Substring(0, 8), Text(screens[3], "SubInfo/OrderId"));
            Assert.Equal("当前余额：" + Yuan(before - 100), Text(screens[3], "MoneyMain/Panel/CurMoney/Money"));
        }

        // Without a withdrawal the records button opens the empty-records screen; after one (made at the server) it
        // shows the last withdrawal, under review.
        [Fact]
        public void TheRecordsShowTheLastWithdrawalOrTheEmptyScreen()
        {
            using (var server = new ServerRun())
            {
                var data = server.NewDataFolder();
                var records = new[] { "click MyRed", "wait 0.5", "click CurMoney/TiXian", "wait 1", "screen" };
                var empty = PlayerRun.RunWith(data, FlagOff, Start.Concat(records).ToArray());
                Assert.Contains(Screens(empty).Last(), p => p.EndsWith("/RedPacketTiXianJiLu/Panel/Close"));

                var id = "{\"id\":\"" + Regex.Match(empty, "\"id\":\"([^\"]+)\"").Groups[1].Value + "\"";
                // One gain at the server, so the balance covers the 30 fen drawn next.
                Post(server, "redPack.htm?action=redPackGain", id + "}");
                var draw = Post(server, "redPack.htm?action=redPackDraw",
                    id + ",\"amount\":30,\"realName\":\"张三\",\"alipayAccount\":\"zs\",\"mobilePhone\":\"13800000000\"}");
                var orderId = Regex.Match(draw, "\"orderId\":\"(\\d+)\"").Groups[1].Value;

                var screen = Screens(PlayerRun.RunWith(data, FlagOff, Start.Concat(records).ToArray())).Last();
                Assert.Equal("订单号:" + orderId, Text(screen, "CashRecord/OrderId"));
                // 30 fen shows as "0.3元".
                Assert.Equal("金额:0.3元", Text(screen, "CashRecord/Amount"));
                Assert.Contains(screen, p => p.EndsWith("CashRecord/ShenHeZhong"));
                Assert.DoesNotContain(screen, p => p.Contains("RedPacketTiXianJiLu"));
            }
        }

        // The quick-cash sign-in counts once a day (2 days asked here, across midnight), then the card draw picks a
        // weighted card of the luck table, shows it and spends the free draw.
        [Fact]
        public void TheQuickCashSignInCountsOnceADayAndTheCardDrawShowsItsPick()
        {
            string output;
            // The server clock starts 20 s before midnight. The "wait 20" below crosses it, so the
            // second visit signs in on a new day.
            using (var server = new ServerRun("--time", "2026-12-10T23:59:40"))
            {
                var data = server.NewDataFolder();
                PlayerRun.SetUpdateConfig(data, "GameConstantsConfig",
                    PlayerRun.BuiltInConfig("GameConstantsConfig").Replace("\"QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM\": 3", "\"QUICK_CASH_MONEY_SIGN_IN_DAYS_NUM\": 2"));
                output = PlayerRun.RunWith(data, FlagOff, Start.Concat(new[]
                {
                    "click MyRed", "wait 0.5", "click ShuoMing/Button", "click ShuoMing/Button", "screen", "click Panel/Back", "wait 20",
                    "click MyRed", "wait 0.5", "click ShuoMing/Button", "click ShuoMing/Button", "screen",
                    "click ChouQuBtn", "animevent ChouQu PlayWenHao", "click Element2", "animevent ChouQu Open", "wait 0.5", "screen"
                }).ToArray());
            }
            var screens = Screens(output);
            Assert.Equal("连续签到2天可提现（1/2）", Text(screens[0], "ShuoMing/Tip"));
            Assert.Equal("今日已签到", Text(screens[0], "Prompt/Text"));
            Assert.Equal("签到已完成，今日抽奖0/1", Text(screens[1], "ShuoMing/Tip"));
            Assert.Contains(screens[1], p => p.EndsWith("OneDraw/Panel/ChouQu/Elements/ChouQuBtn"));
            var pick = Text(screens[2], "Elements/Element2/Show/Name/Text");
            Assert.Contains(pick, new[] { "谢谢参与", "大量金币", "1元提现" });
            // The x100 gold popup must show exactly when the pick is the gold card.
            Assert.Equal(pick == "大量金币", screens[2].Any(p => p.EndsWith("/BallGetSomethingSuccess/Panel/Count \"x100\"")));
            Assert.Contains(screens[2], p => p.EndsWith("Elements/Video"));
            Assert.DoesNotContain(screens[2], p => p.EndsWith("Elements/ChouQuBtn"));
        }

        // The chip sign-in adds the server's chips once a day; a draw turns to the server's prize and counts.
        [Fact]
        public void TheChipSignInAddsChipsOnceADayAndTheLotteryPaysTheServersPrize()
        {
            string output;
            using (var server = new ServerRun())
            {
                output = PlayerRun.RunWith(server.NewDataFolder(), FlagOff, Start.Concat(new[]
                {
                    "click Phone", "wait 1", "screen", "click QianDao", "wait 1", "screen", "click Confirm", "click QianDao", "wait 0.2", "screen",
                    "click StartTurn", "wait 4", "screen"
                }).ToArray());
            }
            var screens = Screens(output);
            Assert.Equal("0", Text(screens[0], "Chip/PhoneChip"));
            Assert.Equal("1", Text(screens[0], "Turntable/Times"));
            Assert.Equal("x1", Text(screens[1], "BallGetSomethingSuccess/Panel/Count"));
            Assert.Equal("1", Text(screens[1], "Chip/PhoneChip"));
            Assert.Contains(screens[1], p => p.EndsWith("DailySign/Day1/Signed"));
            Assert.Equal("今日已签到", Text(screens[2], "Prompt/Text"));
            Assert.Equal("1", Text(screens[2], "Chip/PhoneChip"));

            var draw = Regex.Match(output, "\"rewardType\":\"(\\w+)\",\"rewardNum\":(\\d+),\"pos\":\\d");
            Assert.True(draw.Success);
            Assert.Equal("x" + draw.Groups[2].Value, Text(screens[3], "BallGetSomethingSuccess/Panel/Count"));
            Assert.Equal("0", Text(screens[3], "Turntable/Times"));
            // Chips are the 1 from the sign-in, plus the prize when the prize is PHONE_CHIP. For
            // example, a PHONE_CHIP prize of 2 gives 3.
            var chips = draw.Groups[1].Value == "PHONE_CHIP" ? 1 + int.Parse(draw.Groups[2].Value) : 1;
            Assert.Equal(chips.ToString(), Text(screens[3], "Chip/PhoneChip"));
        }

        // The newcomer award lists this round's awards with the countdown to 18:00 and the next round's; a claim after
        // the video is counted; the records screen lists what the server returned.
        [Fact]
        public void TheNewcomerAwardListsTheRoundCountsAClaimAndShowsTheRecords()
        {
            string output;
            // At 12:00 server time the round ends six hours later. After the waits this reads
            // 05:59:ss; the next round's 11:59:ss puts it twelve hours off.
            using (var server = new ServerRun("--time", "2026-12-10T12:00:00"))
            {
                output = PlayerRun.RunWith(server.NewDataFolder(), FlagOff, Start.Concat(new[]
                {
                    "open NewerAwardMain", "wait 1", "screen", "click ClaimBtn", "wait 1", "screen", "click ChouJiangJiLu", "wait 1", "screen"
                }).ToArray());
            }
            var screens = Screens(output);
            var rows = screens[0].Where(p => p.Contains("/Content/NewerAwardElementView(Clone)/Name ")).ToList();
            Assert.Equal(new[] { "10元话费", "5元现金红包", "30元话费", "大量金币" }, rows.Select(p => Regex.Match(p, "\"(.*)\"").Groups[1].Value));
            Assert.Matches("^05:59:\\d\\d后开奖$", Text(screens[0], "Title/BenLun/Time"));
            Assert.Matches("^11:59:\\d\\d后开启$", Text(screens[0], "UnopenBtn/Text"));
            Assert.Equal("观看视频(0/3)", Text(screens[0], "ClaimBtn/Text"));

            // The reward report must come before the BEGINNER_DRAW reply. The "\n" ties the match
            // to the end of that log line.
            Assert.True(output.IndexOf("Report:Reward rewardSuccess,xinRenFuLi") < output.IndexOf("收到服务器消息->BEGINNER_DRAW\n"));
            Assert.Equal("观看视频(1/3)", Text(screens[1], "ClaimBtn/Text"));

            var records = screens[2].Where(p => p.Contains("/NewerAwardRecordElementView(Clone)/Name ")).ToList();
            Assert.Equal(new[] { "NewerAwardRecord/Panel/ScrollView/Viewport/Content/NewerAwardRecordElementView(Clone)/Name \"10元话费\"" },
                records.Select(p => p.Substring(p.IndexOf("NewerAwardRecord/"))));
            Assert.Equal("12/10/2026 18:00:00", Text(screens[2], "NewerAwardRecordElementView(Clone)/Tip"));
        }

        // On the second day since the role was made (saved state) days 1 and 2 are open, day 2 selected; a locked day
        // tab answers its tip, an open one becomes the selected one. The same saved role has received its last level packet
        // (receievedLevelReward -1, as RedPacketManager saves it): the HUD's level-packet button is hidden.
        [Fact]
        public void ALockedDayTabIsRefusedWithItsTipAndAnOpenOneSelects()
        {
            string output;
            using (var server = new ServerRun())
            {
                var data = server.NewDataFolder();
                // One day (86,400,000 ms) before now, so the saved role is on its second day.
                var yesterday = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 86400000L;
                // "receievedLevelReward" is spelled as the saved state spells it; -1 marks the
                // last level packet as received.
                var activities = "{\"dailyGoldData\":{},\"videoRedPacketData\":{},\"levelRedPacketData\":{\"receievedLevelReward\":-1},"
                    + "\"timingGoldData\":{},\"serverGiftState\":{\"createTime\":" + yesterday + "},\"redPacketSignData\":{}}";
                // The serializer escapes the nested JSON strings held in Strings.
                File.WriteAllText(Path.Combine(data, "playerprefs.json"), System.Text.Json.JsonSerializer.Serialize(new
                {
                    Strings = new Dictionary<string, string> { ["GameDetailSaveFile"] = "{}", ["ActivityLocalSaveFile"] = activities },
                }));
                output = PlayerRun.RunWith(data, FlagOff, Start.Concat(new[]
                {
                    "screen", "open ServerGift", "wait 1", "click DayButtonElementView(Clone)#3", "wait 0.2", "screen",
                    "click DayButtonElementView(Clone)#1", "screen"
                }).ToArray());
            }
            var screens = Screens(output);
            Assert.Contains(screens[0], p => p.EndsWith("BallMain/Panel/NoScale/TimingGold"));
            Assert.DoesNotContain(screens[0], p => p.Contains("LevelRedPacket"));
            var tabs = Tabs(screens[1]);
            Assert.Equal(7, tabs.Count);
            // The character before "]" is the state sprite's digit. Here day 1 is open (1), day 2
            // selected (2) and day 3 locked (3); after the tap on day 1 the order reads 2, 1, 3.
            Assert.Equal(new[] { "1", "2", "3" }, tabs.Take(3).Select(t => t.Substring(t.Length - 2, 1)));
            Assert.Equal("第3天开启", Text(screens[1], "Prompt/Text"));
            Assert.Equal(new[] { "2", "1", "3" }, Tabs(screens[2]).Take(3).Select(t => t.Substring(t.Length - 2, 1)));
        }

        // Each dividend screen opens by its name and their close / "got it" buttons close them, the top one first; the
        // dividend screen asks the server and shows its figures: after one red packet today, none yesterday, its amount ever
        // and in today's dividend, 1 of the 20 packets a day done, one player and the one winner row.
        [Fact]
        public void TheDividendScreenShowsTheServersFiguresAndTheOtherScreensCloseByTheirButtons()
        {
            string output;
            using (var server = new ServerRun())
            {
                // The three screens open on top of each other in this order and are closed top
                // first, GetXingScrp being the last opened.
                output = PlayerRun.RunWith(server.NewDataFolder(), FlagOff, Start.Concat(new[]
                {
                    "click RedPacketButtonElementView/GetAD/Icon", "click WaitOpen/Open", "wait 1", "click HaveOpen/Close",
                    "open Dividend", "open AdScrp", "open DividendScrp", "open GetXingScrp", "wait 0.5", "screen",
                    "click GetXingScrp/Panel/Close", "click DividendScrp/Panel/Close", "click AdScrp/Panel/btnKnow", "wait 0.5", "screen"
                }).ToArray());
            }
            var screens = Screens(output);
            foreach (var name in new[] { "AdScrp", "DividendScrp", "GetXingScrp" })
            {
                Assert.Contains(screens[0], p => p.EndsWith("/" + name + "/Panel/Close"));
                Assert.DoesNotContain(screens[1], p => p.Contains("/" + name + "/"));
            }
            // The amount of the one packet opened, in fen, shown with two decimals: 37 fen gives
            // "0.37".
            var gained = (int.Parse(Regex.Match(output, "\"amount\":(\\d+),\"redPackTotal\"").Groups[1].Value) / 100.0).ToString("f2");
            Assert.Equal("0.00元", Text(screens[0], "YDayIc/txYDayIc"));
            Assert.Equal(gained + "元", Text(screens[0], "HstyIc/txHstyIc"));
            Assert.Equal(gained, Text(screens[0], "DividendIc/txDividendIc"));
            Assert.Equal("1", Text(screens[0], "XinDividend/txTotalNum"));
            // One packet done out of the 20 a day is 1 / 20 = 5.00%.
            Assert.Equal("5.00%", Text(screens[0], "Process/txProcess"));
            Assert.Equal("幸运玩家A", Text(screens[0], "GetXingElementView (1)/txName"));
            Assert.DoesNotContain(screens[0], p => p.Contains("GetXingElementView (2)"));

            // a second update on the same screen measures the progress bar against its full width (100), not the shrunk one
            var view = new UnityEngine.GameObject("Dividend").AddComponent<com.bribevex.Activity.DividendUIView>();
            // All the text fields share one Text component; only the mask width is checked.
            view.txYDayIc = view.txHstyIc = view.txDividendIc = view.txTotalNum = view.txTOutNum = view.txTdOutNum = view.txProcess =
                view.gameObject.AddComponent<UnityEngine.UI.Text>();
            view.imgProcessMask = new UnityEngine.GameObject("Mask").AddComponent<UnityEngine.RectTransform>();
            view.getXingViews = new com.bribevex.Activity.CarGetXingElementView[0];
            // A progress of 50 gives a width of 50 out of the full 100. If the second SetItem
            // measured against the already shrunk 50, it would give 25.
            var bonus = new com.bribevex.Activity.GCDailyBonus { bonusProgress = 50, newRankList = new com.bribevex.Activity.ActivityInfo.RankList[0] };
            view.SetItem(bonus);
            view.SetItem(bonus);
            Assert.Equal(50f, view.imgProcessMask.rect.width);
        }

        // Timed gold pays its gold, then counts down five minutes before it can be claimed again; daily gold vibrates.
        [Fact]
        public void TimedGoldPaysThenCountsDownAndDailyGoldVibrates()
        {
            string output;
            using (var server = new ServerRun())
            {
                // Screens: [0] claimable, [1] the x100 popup, [2] the second tap refused with 4:59
                // left, [3] claimable again after 300 s.
                output = PlayerRun.RunWith(server.NewDataFolder(), FlagOff, Start.Concat(new[]
                {
                    "screen", "click TimingGold", "wait 0.2", "screen", "click Confirm", "click TimingGold", "wait 1", "screen", "wait 300", "screen",
                    "click DailyGold"
                }).ToArray());
            }
            var screens = Screens(output);
            Assert.Equal("可领取", Text(screens[0], "NoScale/TimingGold/Tip"));
            Assert.Equal("x100", Text(screens[1], "BallGetSomethingSuccess/Panel/Count"));
            Assert.Equal("100", Text(screens[2], "BallMain/Gold/Value"));
            Assert.Equal("还未到领取时间", Text(screens[2], "Prompt/Text"));
            Assert.Matches("^00:04:5\\d后可领取$", Text(screens[2], "NoScale/TimingGold/Tip"));
            Assert.Equal("可领取", Text(screens[3], "NoScale/TimingGold/Tip"));
            // Only the log after the last screen dump is searched, so the vibrate must come from
            // the DailyGold tap.
            Assert.Contains("AllSDKManager Vibrate", output.Substring(output.LastIndexOf("UIRoot\n")));
        }

        // After the login the table's broadcast runs in the ticker column, hides before its end and comes again; it
        // stops when the app goes to the background (mid-broadcast) and starts again when it comes back (in the gap between
        // two broadcasts, when the column would otherwise be hidden).
        [Fact]
        public void TheTablesBroadcastRunsInTheTickerColumnAgainAndAgainAndStopsWithTheApp()
        {
            // Screens: [0] at the HUD, before the first broadcast; [1] at +4 s, shown; [2] at +14
            // s, hidden before its end; [3] at +18 s, shown again; [4] after 4 s in the
            // background, hidden; [5] 5 s after the resume, shown.
            var output = PlayerRun.Run(PlayerRun.NewDataFolder(), Start.Concat(new[]
            {
                "screen", "wait 4", "screen", "wait 10", "screen", "wait 4", "screen", "pause", "wait 4", "screen", "resume", "wait 5", "screen"
            }).ToArray());
            var screens = Screens(output);
            const string column = "UIRoot/UICanvas/GuangBoColumn/Text \"欢迎来到球球合成！\"";
            Assert.DoesNotContain(column, screens[0]);
            Assert.Contains(column, screens[1]);
            Assert.DoesNotContain(screens[2], p => p.Contains("GuangBoColumn"));
            Assert.Contains(column, screens[3]);
            Assert.DoesNotContain(screens[4], p => p.Contains("GuangBoColumn"));
            Assert.Contains(column, screens[5]);
        }

        // --- helpers ---

        sealed class CountingModel : IModelSingleton
        {
            public string Calls = "";
            public void Init() { }
            public void Clear() { }
            public void OnLoadData() { }
            public void OnHumanLoginBefore() => Calls += "before ";
            public void OnHumanLogin() => Calls += "login ";
            public void OnHumanLoginAfter() => Calls += "after ";
            public void AfterEnterHallScene() { }
            public void Tick(float deltaTimeInSecond) { }
        }

        /// <summary>
        /// Fen to yuan with the invariant culture: 100 gives "1元", 250 gives "2.5元", 37 gives
        /// "0.37元".
        /// </summary>
        static string Yuan(int fen) => (fen / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture) + "元";

        static string Post(ServerRun server, string action, string json)
        {
            // Blocks on the reply and returns its body as a string, so callers can parse the
            // server's totals.
            using (var client = new HttpClient())
                return client.PostAsync(server.Url + action, new StringContent(json, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        // Each `screen` as the paths of its objects ("UIRoot/UICanvas/GuangBoColumn/Text \"...\"", sprites as "[name]").
        static List<List<string>> Screens(string output)
        {
            var screens = new List<List<string>>();
            var stack = new List<string>();
            // Carriage returns are dropped so that Windows line ends still match the exact-line
            // checks.
            var lines = output.Replace("\r", "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // Indent is two spaces per level.
                int depth = line.Length - line.TrimStart(' ').Length;
                // A screen starts only where "UIRoot" is directly followed by "  UICanvas"; lines
                // before the first screen are skipped.
                if (line == "UIRoot" && i + 1 < lines.Length && lines[i + 1] == "  UICanvas") screens.Add(new List<string>());
                // Skips blank lines, odd indents, lines starting with "[" such as "[Log] msg", and
                // unindented lines with a space, since those are log output rather than objects.
                if (screens.Count == 0 || line.Length == 0 || depth % 2 == 1 || line.StartsWith("[") || (depth == 0 && line.Contains(' '))) continue;
                var node = line.Substring(depth);
                // What the object shows: a text as ` "..."` or a sprite as ` [..]`, kept after the
                // path.
                int show = node.IndexOf(" \"") >= 0 ? node.IndexOf(" \"") : node.IndexOf(" [");
                var name = show >= 0 ? node.Substring(0, show) : node;
                // A line more than one level below the current path has no known parent and is
                // dropped.
                if (depth / 2 > stack.Count) continue;
                // Cuts the path back to this depth so that a sibling replaces the previous node.
                // For example, "UIRoot", "  UICanvas", "    GuangBoColumn", "      Text \"x\""
                // gives "UIRoot/UICanvas/GuangBoColumn/Text \"x\"".
                stack.RemoveRange(depth / 2, stack.Count - depth / 2);
                stack.Add(name);
                screens[screens.Count - 1].Add(string.Join("/", stack) + (show >= 0 ? node.Substring(show) : ""));
            }
            return screens;
        }

        // The opening gift's day tabs with their state sprite ("[Activity_Button_QianDao1]" open, 2 selected, 3 locked).
        static List<string> Tabs(List<string> screen) => screen.Where(p => Regex.IsMatch(p, "/Days/DayButtonElementView\\(Clone\\) ")).ToList();

        // The text the first object whose path ends with `path` shows.
        static string Text(List<string> screen, string path)
        {
            // The leading "/" and the trailing quote make `path` match whole segments: "Tip" does
            // not match "LevelTip". No match gives null, so Assert.Equal fails with a clear
            // message.
            var line = screen.FirstOrDefault(p => p.Contains("/" + path + " \"") || p.StartsWith(path + " \""));
            // The greedy capture runs to the final quote, so texts that contain quotes stay whole.
            return line == null ? null : Regex.Match(line, " \"(.*)\"$").Groups[1].Value;
        }
    }
}
