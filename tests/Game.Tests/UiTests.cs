using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The UI system from the Player start, and the UI rules it rests on.</summary>
    public class UiTests
    {
        // Login (full screen) → Start → BallMain (full screen) replaces it; HUD Setting opens a pop-up one sorting
        // layer above the HUD, and the HUD under it takes no tap; its Close closes it and the HUD stays; the full-screen
        // GeXingHua hides the HUD and its Close brings the HUD back (BackOpenFormerUIs).
        [Fact]
        public void ScreensOpenAsFullScreenOrPopUpAndClose()
        {
            var screens = Screens(PlayerRun.Run(PlayerRun.NewDataFolder(),
                "wait 3", "screen", "click Start", "wait 3", "screen", "click Setting", "click GeXingHua", "wait 1", "screen", "click Setting/Close", "wait 1", "screen",
                "click GeXingHua", "wait 1", "screen", "click BallGeXingHua/Panel/Close", "wait 1", "screen"));

            // One entry per "screen" command, six here.
            Assert.Equal(6, screens.Count);
            Assert.Contains("GameRoot/LoginRoot/Default(Clone)/Login/Panel/Start", screens[0]);
            Assert.DoesNotContain(screens[1], p => p.Contains("/Login/"));
            Assert.Contains("GameRoot/BallRoot/Default(Clone)/BallMain/Panel/NoScale/Setting", screens[1]);
            // The pop-up sits under DefaultPlus1, one layer above the HUD's Default.
            Assert.Contains("GameRoot/BallRoot/DefaultPlus1(Clone)/Setting/Close", screens[2]);
            Assert.Contains("GameRoot/BallRoot/Default(Clone)/BallMain/Panel/NoScale/Setting", screens[2]);
            Assert.DoesNotContain(screens[3], p => p.Contains("/Setting/"));
            Assert.Contains("GameRoot/BallRoot/Default(Clone)/BallMain/Panel/NoScale/Setting", screens[3]);
            // a full-screen UI hides the former one; closing it brings the former back (BackOpenFormerUIs)
            Assert.Contains("GameRoot/BallRoot/Default(Clone)/BallGeXingHua/Panel/Close", screens[4]);
            Assert.DoesNotContain(screens[4], p => p.Contains("/BallMain/"));
            Assert.DoesNotContain(screens[5], p => p.Contains("/BallGeXingHua/"));
            Assert.Contains("GameRoot/BallRoot/Default(Clone)/BallMain/Panel/NoScale/Setting", screens[5]);
        }

        // With the red packets on and the server's port closed, the second failed red-packet request opens the
        // table's Reconnect box; Confirm runs its action (the request is sent again), Cancel closes the box.
        [Fact]
        public void MessageBoxShowsTableTextsAndRunsItsActions()
        {
            var data = PlayerRun.NewDataFolder();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 yields a free port. Stopping the listener leaves nothing listening there, so
            // requests to it fail.
            var closed = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            PlayerRun.SetUpdateConfig(data, "AppInfoConfig", PlayerRun.BuiltInConfig("AppInfoConfig").Replace("http://127.0.0.1:8087/", closed));

            var output = PlayerRun.RunWith(data, "--set BallModel.IsAllNotHave=false",
                "wait 3", "screen", "click MessageBox1/Panel/Confirm", "wait 1", "click MessageBox1/Panel/Cancel", "wait 1", "screen");
            var screens = Screens(output);

            Assert.Equal(2, screens.Count);
            const string box = "UIRoot/UITop(Clone)/MessageBox1/Panel/";
            Assert.Contains(box + "Title/Text \"提示\"", screens[0]);
            Assert.Contains(box + "Content \"当前无法联机，请稍后重试\"", screens[0]);
            Assert.Contains(box + "Confirm/Text \"重试\"", screens[0]);
            Assert.Contains(box + "Cancel/Text \"取消\"", screens[0]);
            // Two failed requests open the box and Confirm sends one more, three in all.
            Assert.Equal(3, Count(output, "action=redPackInfo"));
            Assert.DoesNotContain(screens[1], p => p.Contains("/MessageBox1/"));
        }

        // Every other box: the table's row (by MessageBoxDictType) picks the box and its texts, the text box shows
        // its language lines, the generic box opens by name; each closes on its button (the param's default action, or
        // its mediator). The connection box shows Content1 over the login screen, Content elsewhere.
        [Fact]
        public void EveryMessageBoxShowsItsTextsAndClosesOnItsButton()
        {
            var screens = Screens(PlayerRun.Run(PlayerRun.NewDataFolder(),
                "wait 3", "messagebox LoginError", "screen", "click MessageBoxConnection/Panel/Confirm", "wait 1", "screen",
                "click Start", "wait 3", "messagebox LoginError", "screen", "click MessageBoxConnection/Panel/Confirm", "wait 1",
                "messagebox BeginnerSkip", "screen", "click MessageBox2/Panel/Confirm", "wait 1",
                "messagebox MessageBox3", "screen", "click MessageBox3/Panel/Cancel", "wait 1",
                "messagebox GoodLuckBoxBuy", "screen", "click MessageBoxBuy/Panel/RightButton", "wait 1",
                "open MessageTextBox", "screen", "click MessageTextBox/Quit", "wait 1",
                "open MessageBox", "screen", "click MessageBox/Panel/LeftButton", "wait 1", "screen"));

            // Nine "screen" commands give nine entries.
            Assert.Equal(9, screens.Count);
            const string pop = "UIRoot/DefaultPlus1(Clone)/";
            Assert.Contains(pop + "MessageBoxConnection/Panel/Confirm/Text \"重新连接\"", screens[0]);
            Assert.Contains(pop + "MessageBoxConnection/Panel/Content1", screens[0]);
            // List elements compare whole, so these paths match only an entry with no shown text.
            Assert.DoesNotContain(pop + "MessageBoxConnection/Panel/Content", screens[0]);
            Assert.Contains(pop + "MessageBoxConnection/Panel/Content", screens[2]);
            Assert.DoesNotContain(pop + "MessageBoxConnection/Panel/Content1", screens[2]);
            Assert.Contains(pop + "MessageBox2/Panel/Title/Text \"跳过新手引导\"", screens[3]);
            Assert.Contains(pop + "MessageBox2/Panel/Content \"您是否确认已经学会游戏的基本指令，并想要跳过新手引导？\"", screens[3]);
            Assert.Contains(pop + "MessageBox2/Panel/Cancel/Text \"取消\"", screens[3]);
            Assert.Contains(pop + "MessageBox3/Panel/Content \"当前该功能不可用\"", screens[4]);
            Assert.Contains(pop + "MessageBox3/Panel/Confirm/Text \"确定\"", screens[4]);
            Assert.Contains(pop + "MessageBoxBuy/Panel/Title/Text \"限时好礼\"", screens[5]);
            Assert.Contains(pop + "MessageBoxBuy/Panel/CostValue/CurrencyIcon/SureCost1 \"数量有限，先到者得\"", screens[5]);
            Assert.Contains(pop + "MessageTextBox/Panel/Scroll View/Viewport/Content/WarningTipText0 \"温馨提示\"", screens[6]);
            Assert.Contains(pop + "MessageTextBox/Panel/Scroll View/Viewport/Content/WarningTipText1 \"请稍后再试\"", screens[6]);
            Assert.Contains(pop + "MessageBox/Panel/LeftButton", screens[7]);
            // Each box is checked on the screen after its button. The null entry skips screens[2],
            // where the box is open again after Start.
            var boxes = new[] { "MessageBoxConnection", null, "MessageBoxConnection", "MessageBox2", "MessageBox3", "MessageBoxBuy", "MessageTextBox", "MessageBox" };
            for (int i = 0; i < boxes.Length; i++)
                if (boxes[i] != null) Assert.DoesNotContain(screens[i + 1], p => p.Contains("/" + boxes[i] + "/"));
        }

        // The HUD's red-packet button without a passed level prompts its text, which goes after its time.
        [Fact]
        public void PromptShowsItsTextAndGoes()
        {
            // The prompt's time must be under the two seconds waited here.
            var screens = Screens(PlayerRun.Run(PlayerRun.NewDataFolder(),
                "wait 3", "click Start", "wait 3", "click GetRedPacket", "screen", "wait 2", "screen"));

            Assert.Equal(2, screens.Count);
            Assert.Contains("UIRoot/Prompt/Text \"通关后即可领取红包\"", screens[0]);
            Assert.DoesNotContain(screens[1], p => p.Contains("/Prompt"));
        }

        // The red-point tree: a shown child shows its parents; a parent is cleared only when none of its
        // children is shown any more; Clear hides all; clearing a shown leaf with all below it clears its parents too.
        [Fact]
        public void RedPointShowsUpTheTreeAndClearsFromTheChildren()
        {
            var points = UIRedPointManager.Instance;
            // The manager is a shared singleton, so these ids must stay apart from any that tables
            // or other tests register.
            const int parent = 960001, child1 = 960002, child2 = 960003;
            // Each parent is registered once per child; 0 stands where there is no child or no
            // parent.
            points.InitRedPoint(parent, child1, 0);
            points.InitRedPoint(parent, child2, 0);
            points.InitRedPoint(child1, 0, parent);
            points.InitRedPoint(child2, 0, parent);

            points.SetRedPoint(child1, true);
            points.SetRedPoint(child2, true);
            Assert.True(points.GetShowOrHideRedPointByRedId(parent));
            points.SetRedPoint(child1, false);
            Assert.True(points.GetShowOrHideRedPointByRedId(parent));
            points.SetRedPoint(child2, false);
            Assert.False(points.GetShowOrHideRedPointByRedId(parent));

            points.SetRedPoint(child2, true);
            points.Clear();
            Assert.False(points.GetShowOrHideRedPointByRedId(parent));
            Assert.False(points.GetShowOrHideRedPointByRedId(child2));

            points.SetRedPoint(child1, true);
            // child1 has nothing below it and child2 is off since Clear, so clearing child1 also
            // clears the parent.
            points.SetAllRedPointFalseFromSelfId(child1);
            Assert.False(points.GetShowOrHideRedPointByRedId(parent));
        }

        // Auto-injection on the real layout: a field without a path takes its field name ("Quit"), a "name?" array
        // takes name0, name1, ...; a listener's click reaches the view's click signal; a Sprite field takes its node's
        // Image sprite.
        [Fact]
        public void AutoInjectionFollowsFieldNamesAndNumberedPaths()
        {
            // The real prefab is used, so paths come from its actual layout.
            var box = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/UIs/MessageTextBox"));
            var view = box.AddComponent<MessageTextBoxUIView>();
            EventTriggerListener clicked = null;
            view.OnClickSignal.AddListener(listener => clicked = listener);

            Singleton<AutoUIInjectFactory>.Instance.GetUIInject(view);

            Assert.Same(box.transform.Find("Quit").gameObject, view.Quit.gameObject);
            Assert.Equal(new[] { "WarningTipText0", "WarningTipText1" }, view.WarningTipTexts.Select(t => t.name));
            // Called directly with no event data, as a click would call it.
            view.Quit.OnClickDelegate(view.Quit.gameObject, null);
            Assert.Same(view.Quit, clicked);

            var holder = new GameObject("SpriteHolder");
            var icon = new GameObject("Icon");
            icon.transform.SetParent(holder.transform, false);
            var sprite = new Sprite { name = "icon" };
            icon.AddComponent<Image>().sprite = sprite;
            var spriteView = holder.AddComponent<SpriteView>();
            Singleton<AutoUIInjectFactory>.Instance.GetUIInject(spriteView);
            Assert.Same(sprite, spriteView.Icon);
        }

        class SpriteView : UIView
        {
            [AutoUIInject("Icon")] public Sprite Icon;
        }

        // UIModel.Tick ticks every active view past an entry still loading; tween groups registered one by one are kept
        // together under their type.
        [Fact]
        public void ActiveViewsTickAndTweenGroupsRegisterOneByOne()
        {
            var view = new GameObject("TickedView").AddComponent<UIView>();
            float ticked = 0;
            view.OnTickSignal.AddListener(delta => ticked += delta);
            // An entry without a view is still loading; Tick must pass over it and still reach the
            // next entry.
            var loading = new UILoadState();
            var active = new UILoadState { UIView = view };
            UIModel.Instance.ActiveUIViews.Add(loading);
            UIModel.Instance.ActiveUIViews.Add(active);
            // ActiveUIViews belongs to a singleton, so both entries come out in finally and later
            // tests see the list as it was.
            try
            {
                UIModel.Instance.Tick(0.5f);
            }
            finally
            {
                UIModel.Instance.ActiveUIViews.Remove(loading);
                UIModel.Instance.ActiveUIViews.Remove(active);
            }
            Assert.Equal(0.5f, ticked);

            var first = new GameObject("First").AddComponent<TweenGroup>();
            var second = new GameObject("Second").AddComponent<TweenGroup>();
            view.RefreshUIActorGroup(first);
            view.RefreshUIActorGroup(second);
            // Groups are kept per type, indexed by the enum value.
            Assert.Equal(new[] { first, second }, view.UIActorGroups[(int)UIActorGroupType.Default].UIActorGroups);
        }

        // The `screen` prints of a Player run: each as the list of its objects' paths, with what they show.
        static List<List<string>> Screens(string output)
        {
            var screens = new List<List<string>>();
            var lines = output.Replace("\r", "").Split('\n');
            List<string> screen = null;
            var stack = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // A screen print starts with UIRoot directly followed by "  UICanvas". That line
                // falls through and is added at depth 0.
                if (line == "UIRoot" && i + 1 < lines.Length && lines[i + 1] == "  UICanvas")
                {
                    screens.Add(screen = new List<string>());
                    stack.Clear();
                }
                else if (screen == null || line.Length == 0 || line.StartsWith("[") || (!line.StartsWith(" ") && line.Contains(" ")))
                {
                    // An empty line, a log line starting with "[" or an unindented line with a
                    // space ends the screen; lines are skipped until the next UIRoot.
                    screen = null;
                    continue;
                }
                // Two spaces per level. For example, "    Text \"Hi\"" is depth 2, so the stack
                // keeps UIRoot and UICanvas and the entry becomes "UIRoot/UICanvas/Text \"Hi\"".
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                var body = line.Trim();
                int shows = body.IndexOfAny(new[] { '"', '[' });
                // The shown text starts at the first quote or bracket, and the name ends one space
                // before it. At index 0 there is no name, so the whole line is taken as the name.
                var name = shows > 0 ? body.Substring(0, shows - 1) : body;
                // Drops the deeper names left by the previous sibling.
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(name);
                screen.Add(string.Join("/", stack) + (shows > 0 ? body.Substring(shows - 1) : ""));
            }
            return screens;
        }

        static int Count(string text, string part)
        {
            int count = 0;
            // Searching again from i + 1 counts overlapping matches.
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal)) count++;
            return count;
        }
    }
}
