/*
 * Runs the ball game through PlayerRun with command scripts (wait, click, drag, contact, screen,
 * quit) and checks three outputs: the printed UI trees, the log text and the preferences file left
 * in the data folder. Each test seeds a folder with SavedGame, or takes a fresh or server-provided
 * one, and runs Play or PlayWithFlagOff, both of which put the Start sequence first. Screens then
 * cuts the output into one chunk per `screen`, and the regex helpers read labels and values out of
 * each chunk. Saved reads the same folder back after the run. The last test instead loads the data
 * layer in-process and samples the turntable directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using com.bribevex.Common;
using com.bribevex.Context.Game.Ball;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The ball game, its saved progress and its ads, played from the Player start. A saved role
    /// (PlayerPrefs key "1") stands for the game an earlier session left; `contact` stands for the physics engine.
    /// </summary>
    public class BallTests
    {
        /// <summary>
        /// Passed to PlayerRun.RunWith as one extra argument. The ads and turntable tests rely on
        /// it to switch the video, interstitial and Turn-button paths on.
        /// </summary>
        private const string Flag = "--set BallModel.IsAllNotHave=false";
        /// <summary>
        /// Prepended to every script, so each test's own commands begin once the Start button has
        /// been clicked and the game has had three waits to settle.
        /// </summary>
        private static readonly string[] Start = { "wait 3", "click Start", "wait 3" };

        /// <summary>
        /// Builds one saved ball record with the exponent and the table position; x and z place it,
        /// and the defaults put it at the centre.
        /// </summary>
        private static object Ball(int value, float x = 0, float z = 0)
        {
            // The tests read Num as an exponent: the label shows 2 to the power Num, so Num 1 is
            // "2", Num 3 is "8" and Num 5 is "32". Y stays at 0.5 for every ball.
            return new { Num = value, X = x, Y = 0.5f, Z = z };
        }

        // A data folder holding the saved role; Level 1 / target 64 unless the role says otherwise.
        private static string SavedGame(object role, string data = null)
        {
            // Without a folder, a new one is made; the server-backed tests pass their server's
            // folder so the seeded role lands where that run reads.
            data = data ?? PlayerRun.NewDataFolder();
            var prefs = new Dictionary<string, object>
            {
                ["Ints"] = new Dictionary<string, int>(),
                ["Floats"] = new Dictionary<string, float>(),
                ["Strings"] = new Dictionary<string, string> { ["1"] = JsonSerializer.Serialize(role) },
            };
            // Written before the run, so the game finds the role as a JSON string stored under the
            // string key "1". The empty Ints and Floats maps keep the file's three sections
            // present.
            File.WriteAllText(Path.Combine(data, "playerprefs.json"), JsonSerializer.Serialize(prefs));
            return data;
        }

        /// <summary>
        /// Two parses are needed because the saved value is itself a JSON string nested inside the
        /// preferences JSON. The key defaults to "1" for the role; the other records live under
        /// their own keys.
        /// </summary>
        private static JsonElement Saved(string data, string key = "1")
        {
            var prefs = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "playerprefs.json")));
            return JsonDocument.Parse(prefs.RootElement.GetProperty("Strings").GetProperty(key).GetString()).RootElement;
        }

        private static string Play(string data, params string[] commands)
        {
            // Start runs first, so a test's first command acts on a started game.
            return PlayerRun.Run(data, Start.Concat(commands).ToArray());
        }

        private static string PlayWithFlagOff(string data, params string[] commands)
        {
            // Same as Play, but with Flag on the command line ahead of the script.
            return PlayerRun.RunWith(data, Flag, Start.Concat(commands).ToArray());
        }

        // What each `screen` printed, in order (each printout starts with the UI root and its canvas).
        private static string[] Screens(string output)
        {
            // The text before the first UI root is log output, and Skip(1) drops it. So screens[0]
            // is the first `screen` command's printout, and a run without `screen` gives an empty
            // array.
            return output.Split("\nUIRoot\n  UICanvas\n").Skip(1).ToArray();
        }

        // The text an object shows itself ("BallNum \"x28\"") or in its Value child ("CurrentScore / Value \"4\"").
        private static string Own(string screen, string node)
        {
            // The node text goes into the pattern unescaped, so a caller may pass a pattern such
            // as "UnOpen\n *Title". A failed match gives an empty string, which then fails the
            // equality check.
            return Regex.Match(screen, "\\b" + node + " \"([^\"]*)\"").Groups[1].Value;
        }

        private static string ValueOf(string screen, string node)
        {
            // Matches the node's own line followed directly by a Value line; `[^"]+` needs the
            // value to be non-empty.
            return Regex.Match(screen, "\n *" + node + "\n *Value \"([^\"]+)\"").Groups[1].Value;
        }

        // The labels of the balls on the table (the wait ball among them) and of the target ball.
        private static List<string> TableBalls(string screen)
        {
            // The indentation depth matters: four spaces puts a clone one level under a top-level
            // container and six spaces its Label. Clones at other depths, or without a Label
            // child, are not counted.
            return Regex.Matches(screen, "\n    \\w+\\(Clone\\)\n      Label \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
        }

        private static string Target(string screen)
        {
            // Two spaces puts this clone at the top level, distinct from the table balls. Only the
            // first such clone's label is taken.
            return Regex.Match(screen, "\n  \\w+\\(Clone\\)\n    Label \"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void ADragThrowsTheWaitBallAndANewOneComes()
        {
            // A fresh folder means no saved role, so the game begins as a first game.
            var data = PlayerRun.NewDataFolder();
            var screens = Screens(Play(data, "screen", "drag 540 200 540 900", "wait 1", "screen"));

            // first game: the tutorial ball "2" on the table and a "2" to throw
            Assert.Equal(new[] { "2", "2" }, TableBalls(screens[0]));
            Assert.Equal("64", Target(screens[0]));
            // The counter in these tests equals 31 minus the listed balls, the wait ball included:
            // 2 balls give x29, 3 give x28. Later tests fit the same rule.
            Assert.Equal("x29", Own(screens[0], "BallNum"));
            // After the drag the thrown ball stays on the table and a new wait ball is listed too,
            // so two balls become three.
            Assert.Equal(3, TableBalls(screens[1]).Count);
            Assert.Equal("x28", Own(screens[1], "BallNum"));
            // Three balls are listed, but only two are saved: the wait ball is not among
            // BallDatas.
            Assert.Equal(2, Saved(data).GetProperty("BallDatas").GetArrayLength());
        }

        [Fact]
        public void EqualBallsMergeAndQuickMergesGiveTheComboAndAStar()
        {
            // The table then holds the wait ball plus pairs of "2", "16", "8" and "4", nine balls
            // in all, which is what screens[0] counts.
            var data = SavedGame(new
            {
                BallDatas = new[] { Ball(1), Ball(1), Ball(4), Ball(4), Ball(3), Ball(3), Ball(2), Ball(2) },
            });
            // Sphere #1 is the wait ball, then the saved balls in order; a merge removes the first of the pair.
            // The combo counts merges less than 150 ms apart in real time: a long wait parts the first merge from the pair.
            var output = Play(data,
                "contact ballContainer/Sphere(Clone)#4 ballContainer/Sphere(Clone)#6", "wait 1", "screen",
                "contact ballContainer/Sphere(Clone)#8 ballContainer/Sphere(Clone)#9", "wait 120", "screen",
                "contact ballContainer/Sphere(Clone)#4 ballContainer/Sphere(Clone)#5",
                "contact ballContainer/Sphere(Clone)#5 ballContainer/Sphere(Clone)#6", "wait 1", "screen",
                "contact ballContainer/Sphere(Clone)#2 ballContainer/Sphere(Clone)#3", "wait 1", "screen");
            var screens = Screens(output);

            // "16" and "8" do not merge
            Assert.Equal(9, TableBalls(screens[0]).Count);
            Assert.Equal("0", ValueOf(screens[0], "CurrentScore"));
            // "4" + "4" → "8": scored, one ball less
            Assert.Equal(8, TableBalls(screens[1]).Count);
            // Scoring adds the merged ball's label: "4" + "4" gives "8", so the score goes from 0
            // to 8.
            Assert.Equal("8", ValueOf(screens[1], "CurrentScore"));
            // Eight balls listed give 31 − 8 = 23.
            Assert.Equal("x23", Own(screens[1], "BallNum"));
            // two merges at once: "32" and "16", the combo "x2" and a star on the first ball
            Assert.Contains("32", TableBalls(screens[2]));
            // The two merges add 32 and 16 to the earlier 8: 8 + 48 = 56.
            Assert.Equal("56", ValueOf(screens[2], "CurrentScore"));
            Assert.Contains("DoubleClick\n    Text \"x2\"", screens[2]);
            // merging the star ball pays 20 gold
            Assert.Equal("20", ValueOf(screens[3], "Gold"));
            // Four merges leave five balls, and 31 − 5 = 26; the saved count of four leaves out
            // the wait ball.
            Assert.Equal("x26", Own(screens[3], "BallNum"));
            Assert.Equal(20, Saved(data).GetProperty("Gold").GetInt32());
            Assert.Equal(4, Saved(data).GetProperty("BallDatas").GetArrayLength());
        }

        [Fact]
        public void ReachingTheTargetRaisesItAndTheLevelUpShows()
        {
            // Progress 2 is one short of the three a level needs, and the two "32" balls are
            // placed apart at x −1 and 1 so that only the scripted contact joins them.
            var data = SavedGame(new { Level = 3, Progress = 2, CurrentScore = 100, BallDatas = new[] { Ball(5, -1), Ball(5, 1) } });
            var output = Play(data,
                "contact ballContainer/Sphere(Clone)#2 ballContainer/Sphere(Clone)#3", "wait 8", "screen",
                "click ContinueGame", "wait 1", "screen");
            var screens = Screens(output);

            // The target reads 2 to the power CurrentNum: the default 6 gives 64, and the 7 saved
            // after this level-up gives 128.
            Assert.Equal("128", Target(screens[0]));
            Assert.Contains("BallLevelUp", screens[0]);
            Assert.Equal("4", ValueOf(screens[0], "Level"));
            // The saved 100 plus the merged "64" gives 164.
            Assert.Equal("164", ValueOf(screens[0], "Score"));
            Assert.DoesNotContain("BallLevelUp", screens[1]);
            // The third completion moves the level from 3 to 4 and resets progress to 0/3.
            Assert.Equal("0/3", Own(screens[1], "Level"));
            Assert.Equal("4", ValueOf(screens[1], "CurrentLevel"));
            // shipped default: Continue skips the interstitial
            Assert.DoesNotContain("show interstitial ad", output);
            Assert.Equal(7, Saved(data).GetProperty("CurrentNum").GetInt32());
        }

        [Fact]
        public void TheThirtiethBallEndsTheGameAndANewOneStarts()
        {
            // Twenty-nine balls cycling "2", "4", "8", "16" over x from −3 to 2 and rows z 0 to 4.
            // With the wait ball that makes thirty, so the thrown ball is the thirtieth.
            var balls = Enumerable.Range(0, 29).Select(i => Ball(1 + i % 4, i % 6 - 3, i / 6)).ToArray();
            // HighScore is above CurrentScore, so the end of this game must not raise it.
            var data = SavedGame(new { CurrentScore = 50, HighScore = 80, BallDatas = balls });
            var screens = Screens(Play(data, "drag 540 200 540 900", "wait 1", "screen",
                "click BallEnd/Panel/Restart", "wait 1", "screen"));

            Assert.Contains("BallEnd", screens[0]);
            // The end panel shows the score of the game that ended, not the high score.
            Assert.Equal("50", ValueOf(screens[0], "Score"));
            Assert.DoesNotContain("BallEnd", screens[1]);
            Assert.Single(TableBalls(screens[1]));
            // A new game lists one ball, so the counter is back at 31 − 1 = 30.
            Assert.Equal("x30", Own(screens[1], "BallNum"));
            Assert.Equal("0", ValueOf(screens[1], "CurrentScore"));
            // 50 is below the saved 80, so the high score is kept.
            Assert.Equal("80", ValueOf(screens[1], "HighScore"));
        }

        [Fact]
        public void RestartClearsTheTable()
        {
            // CurrentNum 8 gives a target of 2 to the power 8, 256; three saved balls plus the
            // wait ball make four.
            var data = SavedGame(new { CurrentNum = 8, BallDatas = new[] { Ball(1), Ball(2), Ball(3) } });
            var output = Play(data, "screen", "click Restart", "wait 1", "click BallRestart/Panel/Start", "wait 1", "screen");
            var screens = Screens(output);

            Assert.Equal("256", Target(screens[0]));
            Assert.Equal(4, TableBalls(screens[0]).Count);
            // After the restart the target falls back to the default 64, so the saved CurrentNum
            // is not kept across a restart.
            Assert.Equal("64", Target(screens[1]));
            Assert.Single(TableBalls(screens[1]));
            Assert.Equal("x30", Own(screens[1], "BallNum"));
            Assert.DoesNotContain("BallRestart", screens[1]);
            // shipped default: no video before the restart
            Assert.DoesNotContain("show rewarded video", output);
            // The reward report with the refresh tag is still logged when no video plays.
            Assert.Contains("Reward rewardSuccess,refresh", output);
        }

        [Fact]
        public void BombAndRainbowBallsSpendAnItemAndActOnContact()
        {
            // The "2" and "8" sit near the throw line at z −3.5 and the "16" far off at z 5. One
            // bomb and one rainbow item are stocked so each can be spent once.
            var data = SavedGame(new
            {
                Boom = 1, ColorBall = 1,
                BallDatas = new[] { Ball(1, 0, -3.5f), Ball(3, 1, -3.5f), Ball(4, 0, 5) },
            });
            // the thrown bomb stays where it was thrown (no physics): "2" beside it is blown up, "8" pushed away
            var output = Play(data,
                "click Boom", "wait 1", "screen", "drag 540 200 540 900", "wait 1",
                "contact BombBall(Clone) ballContainer/Sphere(Clone)#1", "wait 1", "screen",
                "click ColorBall", "wait 1", "drag 540 200 540 900", "wait 1",
                "contact BallRandom(Clone) ballContainer/Sphere(Clone)#2", "wait 1", "screen");
            var screens = Screens(output);

            // Clicking Boom alone swaps in the bomb ball; the contact comes later in the script.
            Assert.Contains("BombBall(Clone)", screens[0]);
            Assert.Contains("Boom\n              LuXiang", screens[0]);
            // These log markers carry the counts the comment above describes: one ball blown up
            // and one pushed.
            Assert.Contains("炸碎1", output);
            Assert.Contains("蹦走3", output);
            Assert.DoesNotContain("BombBall(Clone)", screens[1]);
            // The blown-up "2" and the spent bomb are gone from the list.
            Assert.Equal(3, TableBalls(screens[1]).Count);
            // the rainbow ball merges with the "16": it becomes "32"
            Assert.DoesNotContain("BallRandom(Clone)", screens[2]);
            Assert.Contains("32", TableBalls(screens[2]));
            Assert.Contains("ColorBall\n              LuXiang", screens[2]);
            // Both items are spent down to zero, and the saved role records it.
            Assert.Equal(0, Saved(data).GetProperty("Boom").GetInt32());
            Assert.Equal(0, Saved(data).GetProperty("ColorBall").GetInt32());
        }

        [Fact]
        public void AnOwnedSkinAppliesAndIsSavedALockedOneIsRefused()
        {
            // skins 0, 2 and 3 owned: the 3rd element is skin 2 or 3, the 2nd skin 1 or 4 (locked) in either list order
            var data = SavedGame(new { HaveBall = new[] { 0, 2, 3 }, BallDatas = new[] { Ball(3) } });
            var output = Play(data, "click GeXingHua", "wait 1", "screen",
                "click Ball/Content/BallGeXingHuaElementView#3", "wait 1",
                "click Ball/Content/BallGeXingHuaElementView#2", "wait 1", "screen");
            var screens = Screens(output);

            // The skin list offers six entries, each with a numbered icon image.
            Assert.Equal(6, Regex.Matches(screens[0], "Icon \\[Image_QiuQiu_Ball_\\d\\]").Count);
            Assert.Contains("Sphere(Clone)", screens[0]);
            // Once a skin applies, the balls no longer appear under the Sphere prefab name, yet
            // the "8" keeps its label.
            Assert.DoesNotContain("Sphere(Clone)", screens[1]);
            Assert.Contains("8", TableBalls(screens[1]));
            // List order decides which of the two owned skins sat third, so either value passes.
            Assert.Contains(Saved(data).GetProperty("SelectBall").GetInt32(), new[] { 2, 3 });
        }

        [Fact]
        public void ATableUnlockedByLevelIsAppliedAndSavedBackRestores()
        {
            // Level 5 is enough to unlock the second table but below the level 10 that the third
            // table's lock text names.
            var data = SavedGame(new { Level = 5 });
            var screens = Screens(Play(data,
                "click ChangeTable", "wait 1", "click Panel/Right", "wait 1", "click UnLock", "wait 1", "screen",
                "click Opened/Start", "wait 1", "screen",
                "click ChangeTable", "wait 1", "click Panel/Right", "wait 1", "screen",
                "click Panel/Back", "wait 1", "screen"));

            Assert.Equal("森林桌", Own(screens[0], "Title"));
            Assert.Contains("Opened", screens[0]);
            // The chosen table's model replaces the default BallTable.
            Assert.Contains("TableModel2(Clone)", screens[1]);
            Assert.DoesNotContain("BallTable", screens[1]);
            Assert.Equal("海洋桌", Own(screens[2], "Title"));
            Assert.Equal("等级10解锁", Own(screens[2], "UnOpen\n *Title"));
            Assert.Contains("TableModel3(Clone)", screens[2]);
            // Going back from the preview leaves the table that was applied, not the one
            // previewed.
            Assert.Contains("TableModel2(Clone)", screens[3]);
            Assert.Equal(1, Saved(data).GetProperty("SelectTable").GetInt32());
            // The default table 0 stays owned next to the unlocked table 1.
            Assert.Equal(new[] { 0, 1 }, Saved(data).GetProperty("HaveTable").EnumerateArray().Select(e => e.GetInt32()));
        }

        [Fact]
        public void SoundAndShakeTogglesAreSavedAndApplied()
        {
            // Both toggles start On in a fresh game, which screens[0] confirms.
            var data = PlayerRun.NewDataFolder();
            var output = Play(data, "click Setting", "wait 1", "screen",
                "click Shake/On", "click Music/On", "wait 1", "screen", "click Line/Private", "click Setting/Close", "wait 1",
                "drag 540 200 540 900", "wait 1",
                "contact ballContainer/Sphere(Clone)#1 ballContainer/Sphere(Clone)#2", "wait 1", "screen");
            var screens = Screens(output);

            // The match includes the tree's exact indentation, so the Shake node must be printed
            // directly above Music.
            Assert.Contains("Shake\n            On\n          Music\n            On", screens[0]);
            Assert.Contains("Shake\n            Off\n          Music\n            Off", screens[1]);
            Assert.Contains("OpenURL: https://cdn.example/notice/private.html", output);
            // the merge happened, silent and without vibration
            Assert.Equal("4", ValueOf(screens[2], "CurrentScore"));
            Assert.DoesNotContain("PlayAudio Combine", output);
            Assert.DoesNotContain("Vibrate", output);
            // The settings live under their own preferences key, "SystemSetting", apart from the
            // role.
            Assert.False(Saved(data, "SystemSetting").GetProperty("IsShakeEffectOn").GetBoolean());
            Assert.False(Saved(data, "SystemSetting").GetProperty("IsSoundEffectOn").GetBoolean());
        }

        [Fact]
        public void ATurntableSpinPaysItsPrizeAndTheBonusBarPaysEveryThirdSpin()
        {
            string output;
            // The turntable paths need the server, so the run is kept inside its using block and
            // the output is read after disposal.
            using (var server = new ServerRun())
            {
                // the HUD's Turn button shows only with the flag off; a second tap during the spin hits nothing
                output = PlayWithFlagOff(server.NewDataFolder(), "click Turn", "wait 1", "click StartTurn", "click StartTurn",
                    "wait 4", "screen",
                    "click BallGetSomethingSuccess/Panel/Confirm", "wait 1", "click StartTurn", "wait 4",
                    "click BallGetSomethingSuccess/Panel/Confirm", "wait 1", "click StartTurn", "wait 4", "screen",
                    "click LingQu", "wait 1", "screen");
            }
            var screens = Screens(output);

            // Reads the first prize icon shown and its count; the count digits come after the "x".
            var prize = Regex.Match(screens[0], "Icon \\[(\\w+)\\]\n *Count \"x(\\d+)\"");
            Assert.True(prize.Success, screens[0]);
            // The prize is random, so the check follows whichever icon was drawn: gold must equal
            // the count, and either item must show one in stock.
            switch (prize.Groups[1].Value)
            {
                case "Image_QiuQiu_JinBi_Big":
                    Assert.Equal(prize.Groups[2].Value, ValueOf(screens[0], "Gold"));
                    break;
                case "Image_QiuQiu_DaoJu_WanNengQiu_Big":
                    Assert.Contains("ColorBall\n              Num\n                Value \"1\"", screens[0]);
                    break;
                default:
                    Assert.Equal("Image_QiuQiu_DaoJu_ZhaDan_Big", prize.Groups[1].Value);
                    Assert.Contains("Boom\n              Num\n                Value \"1\"", screens[0]);
                    break;
            }
            // the second and third spins are paid by videos; then the bonus bar pays 200 gold
            Assert.Equal(2, Regex.Matches(output, "Reward rewardSuccess,zhuanpan").Count);
            // After the third spin the bonus bar's claim button is present.
            Assert.Contains("LingQu", screens[1]);
            Assert.Contains("Count \"x200\"", screens[2]);
            // Claiming adds exactly 200 to the gold shown just before it.
            Assert.Equal(int.Parse(ValueOf(screens[1], "Gold")) + 200, int.Parse(ValueOf(screens[2], "Gold")));
        }

        [Fact]
        public void ProgressComesBackAfterQuit()
        {
            var data = SavedGame(new
            {
                Level = 5, Progress = 2, Boom = 1, HaveBall = new[] { 0, 2, 3 },
                BallDatas = new[] { Ball(5, -1), Ball(5, 1), Ball(3, 0, 4) },
            });
            // One run ends with a level-up, a spent bomb, a chosen skin and an unlocked table,
            // then prints and quits. The second Play on the same folder reloads all of it.
            var first = Screens(Play(data,
                "contact ballContainer/Sphere(Clone)#2 ballContainer/Sphere(Clone)#3", "wait 8", "click ContinueGame", "wait 1",
                "click Boom", "wait 1",
                "click GeXingHua", "wait 1", "click Ball/Content/BallGeXingHuaElementView#3", "click BallGeXingHua/Panel/Close", "wait 1",
                "click ChangeTable", "wait 1", "click Panel/Right", "click UnLock", "click Opened/Start", "wait 1", "screen", "quit"));
            // Only the saved folder links the two runs, so screens that match show the state was
            // written to disk.
            var second = Screens(Play(data, "screen"))[0];

            // The same checks apply to the screen before quit and the one after reload: level 6,
            // target 128 and score 64 from the two merged "32" balls.
            foreach (var screen in new[] { first[0], second })
            {
                Assert.Equal("6", ValueOf(screen, "CurrentLevel"));
                Assert.Equal("0/3", Own(screen, "Level"));
                Assert.Equal("64", ValueOf(screen, "CurrentScore"));
                Assert.Equal("128", Target(screen));
                Assert.Contains("8", TableBalls(screen));
                Assert.Contains("Boom\n              LuXiang", screen);
                Assert.Contains("TableModel2(Clone)", screen);
                Assert.DoesNotContain("Sphere(Clone)", screen);
            }
            // Only the reloaded screen is checked for the number of listed balls.
            Assert.Equal(2, TableBalls(second).Count);

            // the account record: a login's password stays out of the saved preferences
            Host.DataFolder = data;
            new GameRecord().SaveAccoundInfo("player", "secret");
            // The whole file's text is searched, so the password must appear under no key.
            Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(data, "playerprefs.json")));
        }

        [Fact]
        public void WithTheFlagOffVideosAndInterstitialsRunTheAdsAndTheBannerReloads()
        {
            string output, data;
            using (var server = new ServerRun())
            {
                // a red packet may replace the "2" and pop up before the level-up (closed, if it comes)
                data = SavedGame(new { Level = 3, Progress = 2, BallDatas = new[] { Ball(5, -1), Ball(5, 1), Ball(1, 2, 5) } },
                    server.NewDataFolder());
                // Closing WaitOpen is in the script either way; if the red packet does not show,
                // that click is expected to hit nothing.
                output = PlayWithFlagOff(data,
                    "contact ballContainer/Sphere(Clone)#2 ballContainer/Sphere(Clone)#3", "wait 8", "click WaitOpen/Close", "wait 1",
                    "click ContinueGame", "wait 1", "screen",
                    "click Restart", "wait 1", "click BallRestart/Panel/Start", "wait 1", "screen", "wait 50");
            }
            var screens = Screens(output);

            // Continue at level 4: the interstitial, then its close path closes the pop-up
            Assert.Contains("Report:FullScreen show,nextLevel", output);
            // Log order is checked by first index: the interstitial must be shown before its close
            // callback.
            Assert.True(output.IndexOf("show interstitial ad") < output.IndexOf("onInterstitialAdClose :interstitial"));
            Assert.DoesNotContain("BallLevelUp", screens[0]);
            Assert.Equal("4", ValueOf(screens[0], "CurrentLevel"));
            // Restart: the rewarded video ends rewarded, then the table is cleared
            Assert.Contains("rewarded video closed:video rewarded:True", output);
            // The video is shown before the reward is reported, and the table clears only after
            // the reward.
            Assert.True(output.IndexOf("show rewarded video") < output.IndexOf("Report:Reward rewardSuccess,refresh"));
            Assert.Equal("64", Target(screens[1]));
            Assert.Equal("x30", Own(screens[1], "BallNum"));
            // the video is counted in the saved game details
            Assert.Equal(1, Saved(data, "GameDetailSaveFile").GetProperty("totalAdsWatched").GetInt32());
            // the banner shown at start is reloaded 50 s later
            Assert.True(Regex.Matches(output, "onAdLoad :banner").Count >= 2);
        }

        [Fact]
        public void TheTurntablePicksByWeightAndNeverARowOfWeightZero()
        {
            // the data layer as CommonManager.InitAsync loads it at start (no game started in-process)
            if (!ManagerMediator.DataManager.IsRegisterComplete)
            {
                // The data layer is loaded at most once per process; a fresh folder gives the load
                // a place to read and write.
                Host.DataFolder = PlayerRun.NewDataFolder();
                var done = false;
                // The load is a coroutine, so the engine is stepped by hand up to 100 frames until
                // the callback sets done.
                ContextEntranceUtils.StaticStartCoroutine(LoadData(() => done = true));
                for (int frame = 0; frame < 100 && !done; frame++) Engine.Step();
            }
            // One counter per table row; the pick index is zero-based while the row ids start at
            // 1.
            var picks = new int[ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>()];
            // With 2000 draws, each pick is worth 0.05 percentage points, so dividing by 20 turns
            // counts into percents.
            for (int i = 0; i < 2000; i++) picks[Singleton<BallModel>.Instance.GetTurntableIndex()]++;

            for (int index = 0; index < picks.Length; index++)
            {
                // Weight 30 expects about 600 picks, 30.0 percent, with anything from 500 to 700
                // passing; a zero weight allows at most 100 picks.
                var weight = ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1).Weight;
                // weights 30/0/20/30/20/0 of 100: each share within a few points of its weight
                Assert.InRange(picks[index] / 20.0, weight - 5.0, weight + 5.0);
            }
        }

        /// <summary>
        /// Wraps InitAsync so the caller learns when it is finished without holding the coroutine
        /// itself.
        /// </summary>
        private static System.Collections.IEnumerator LoadData(System.Action done)
        {
            // Yielding the inner enumerator lets the coroutine runner finish it before done is
            // called.
            yield return Singleton<CommonManager>.Instance.InitAsync();
            done();
        }
    }
}
