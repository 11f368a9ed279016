/*
 * Xunit tests that drive the whole game through World. Each test starts a fresh game, steps
 * frames, taps things by name and waits for text to appear. It then checks Screen, the console
 * Log, reflected members, server calls or files in the data folder. The ease test alone calls the
 * game's AbstractEase types directly, without a World.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Counts non-overlapping occurrences: n matches split the text into n+1 pieces, e.g. "a,b,c"
    /// split on "," gives 3 pieces, so 2.
    /// </summary>
    private static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    private static void Login(World world)
    {
        // Same wait as the first step of World.Play: the login reply with its "videos" list has
        // reached the console log.
        world.Until(() => world.Log.Contains("\"videos\""), "login");
    }

    [Fact]
    public void PointsAreTenTimesTheComboWhichRisesFromTheSecondRightAnswerToTenAndAMissResets()
    {
        using (World world = new World().Start())
        {
            world.Play();
            // Combo 1 to 10 gives 10 to 100 points, and the eleventh right answer stays at 100
            // because the combo holds at ten.
            int[] points = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 100 };
            for (int i = 0; i < points.Length; i++)
            {
                // i % 4 + 1 cycles clips 1 to 4, so RightAnswer keeps matching the server's goal,
                // miss, goal, miss order after the first four.
                world.Answer(World.RightAnswer(i % 4 + 1));
                Assert.Contains("\"+" + points[i] + "\"", world.Screen);
            }
            Assert.Contains("\"10X\"", world.Screen);
            // After eleven answers the next clip is the fourth, and a miss there resets the combo,
            // so the next two right answers score +10 and +20 again.
            world.Answer(World.WrongAnswer(4));
            world.Answer(World.RightAnswer(1));
            Assert.Contains("\"+10\"", world.Screen);
            world.Answer(World.RightAnswer(2));
            Assert.Contains("\"+20\"", world.Screen);
        }
    }

    [Fact]
    public void TwoMissesLeaveTheGameOnAndDecliningTheExtraLifeAfterTheThirdReachesTheGameEnd()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.Answer(World.WrongAnswer(1));
            world.Answer(World.WrongAnswer(2));
            // Waiting for the next pause point shows the round is still running after two misses,
            // and readies clip 3 for a bare Tap.
            world.Paused();
            Assert.DoesNotContain("HAKKIN BİTTİ", world.Screen);
            world.Tap(World.WrongAnswer(3));
            world.Until("HAKKIN BİTTİ");
            // Declines the extra life.
            world.Tap("CloseButton");
            world.Until("TEBRİKLER!");
            // Nothing on the way to the end screen may have logged an exception.
            Assert.DoesNotContain("Exception", world.Log);
        }
    }

    [Fact]
    public void AnExtraLifeAdClosedWithoutItsRewardEndsTheRoundWithTheBanner()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.OutOfLives();
            world.Set("AdColony.AdColonyStandIn", "CloseWithoutReward", true);
            world.Tap("BallEndDecoration");
            world.Until("TEBRİKLER!");
            Assert.Equal("GameEnd", world.Get(world.App("CurrentState"), "Type"));
            Assert.StartsWith("[popup]", world.Top);
            // The banner of the GameEnd state must be shown, while the popup stays the top layer.
            Assert.True((bool)world.Get(world.Get(world.App("CurrentState"), "_adMobBanner"), "IsShown"));
        }
    }

    [Fact]
    public void ARepeatedStateIsIgnoredUnlessItAllowsReinit()
    {
        using (World world = new World().Start("NotFirst", "true"))
        {
            Login(world);
            for (int i = 0; i < 2; i++)
            {
                world.SetState("Splash");
                world.Run(0.2f);
            }
            // Two Splash requests in a row leave two SplashLayout lines in the log, and two
            // ScoreBoard requests leave two ScoreBoardPopup lines.
            Assert.Equal(2, Count(world.Log, "Layout: SplashLayout"));
            for (int i = 0; i < 2; i++)
            {
                world.SetState("ScoreBoard", "splash");
                world.Run(0.2f);
            }
            Assert.Equal(2, Count(world.Log, "Layout: ScoreBoardPopup"));
            world.SetState("Splash");
            world.Run(0.2f);
            // Asking for Splash after ScoreBoard logs one more SplashLayout line, so the count
            // goes from 2 to 3.
            Assert.Equal(3, Count(world.Log, "Layout: SplashLayout"));
        }
    }

    [Fact]
    public void TheFourSwitchTypesOpenCloseOrLeaveTheLayersLayouts()
    {
        using (World world = new World().Start("NotFirst", "true"))
        {
            Login(world);
            object layouts = world.Get("LayoutSystem", "Instance");
            // SwitchLayout is generic, so it is closed over HelpLayout and called by reflection on
            // the "popup" layer.
            MethodInfo help = world.Type("LayoutSystem").GetMethod("SwitchLayout").MakeGenericMethod(world.Type("HelpLayout"));
            object layer = ((IDictionary)world.Get(layouts, "_layers"))["popup"];
            object popup = world.Get(layer, "RectTransform");
            // Each call switches, steps one frame and returns the popup layer's child count, so
            // the open and close effects of that switch can be seen.
            Func<string, int> switchTo = delegate(string type)
            {
                help.Invoke(layouts, new object[] { "popup", Enum.Parse(world.Type("LayoutSystem+SwitchType"), type), false, new object[0] });
                world.Step();
                return (int)world.Get(popup, "childCount");
            };
            // JUST_OPEN_NEW adds a layout and keeps the old one, so the count goes 1, then 2.
            Assert.Equal(1, switchTo("JUST_OPEN_NEW"));
            Assert.Equal(2, switchTo("JUST_OPEN_NEW"));
            // SAME_TIME opens a third layout at once, and the old one is gone after half a second,
            // back to 2.
            Assert.Equal(3, switchTo("SAME_TIME"));
            world.Run(0.5f);
            Assert.Equal(2, (int)world.Get(popup, "childCount"));
            // URGENT and JUST_CLOSE_OLD leave the count at 2 right away. JUST_CLOSE_OLD clears
            // Current, and after half a second only 1 child is left.
            Assert.Equal(2, switchTo("URGENT"));
            Assert.Equal(2, switchTo("JUST_CLOSE_OLD"));
            Assert.Null(world.Get(layer, "Current"));
            world.Run(0.5f);
            Assert.Equal(1, (int)world.Get(popup, "childCount"));
        }
    }

    [Fact]
    public void ClipsComeInOrderAndDownloadOneAfterAnotherUntilStoppedOrCached()
    {
        using (World world = new World().Start())
        {
            Login(world);
            object videos = world.Get("VideoController", "Instance");
            Type controller = world.Type("VideoController");
            // Stopping right after starting must leave no .mp4 written, even after a second of
            // frames.
            controller.GetMethod("StartLoadConvo").Invoke(videos, null);
            controller.GetMethod("StopLoadConvo").Invoke(videos, null);
            world.Run(1);
            Assert.Empty(Directory.GetFiles(world.DataPath, "*.mp4"));

            string order = string.Empty;
            // Next wraps after the fourth clip, and Reset starts again at 1, so six reads give
            // "123411".
            for (int i = 0; i < 5; i++)
            {
                order += world.Get(world.Get(videos, "Next"), "Id");
            }
            controller.GetMethod("Reset").Invoke(videos, null);
            order += world.Get(world.Get(videos, "Next"), "Id");
            Assert.Equal("123411", order);

            controller.GetMethod("StartLoadConvo").Invoke(videos, null);
            // Once restarted, loading goes on one clip after another until all four files are in
            // the data folder.
            world.Until(() => Directory.GetFiles(world.DataPath, "*.mp4").Length == 4, "downloads");

            // A second Start on the same World keeps DataPath, so this is a later launch, and the
            // log still holds the first login's reply.
            world.Start();
            world.Until(() => Count(world.Log, "\"videos\"") == 2, "second login");
            videos = world.Get("VideoController", "Instance");
            world.Type("VideoController").GetMethod("StartLoadConvo").Invoke(videos, null);
            // With every clip already on disk, _loading is 4 right after StartLoadConvo.
            Assert.Equal(4, world.Get(videos, "_loading"));
        }
    }

    [Fact]
    public void TheGeneralTabShowsTwentyRowsOrTheTopFiveAndThePlayersBlock()
    {
        using (World world = new World().Start("NotFirst", "true"))
        {
            Login(world);
            // Adds 25 users with scores 100 to 124, so the test's player ranks 26th.
            for (int i = 0; i < 25; i++)
            {
                world.Api("method=login&sid=s" + i);
                world.Api("method=save&score=" + (100 + i) + "&sid=s" + i);
            }
            world.Tap("ScoreBoardButton");
            world.Until("ScoreBoardFriendsDecoration");
            world.Tap("GENEL SIRALAMA");
            world.Until("\"OYUNCU 1\"");
            Assert.Contains("\"26\"", world.Screen);
            // Seven player names and five row separators show, plus one main separator between the
            // two blocks.
            Assert.Equal(7, Count(world.Screen, "\"OYUNCU "));
            Assert.Equal(5, Count(world.Screen, "ScoreBoardSeperator"));
            Assert.Equal(1, Count(world.Screen, "ScoreBoardMainSeperator"));

            // After the player saves 999, leaving the tab and coming back reloads it as twenty
            // rows with player 1 above player 26.
            world.Api("method=save&score=999&sid=" + world.App("SessionId"));
            world.Tap("ARKADAŞLARIM");
            world.Tap("GENEL SIRALAMA");
            world.Until(() => Count(world.Screen, "ScoreBoardSeperator") == 20, "twenty rows");
            Assert.Equal(20, Count(world.Screen, "\"OYUNCU "));
            Assert.True(world.Screen.IndexOf("\"OYUNCU 1\"") < world.Screen.IndexOf("\"OYUNCU 26\""));
        }
    }

    [Fact]
    public void FriendsAreSortedByScoreThenByName()
    {
        using (World world = new World().Start("NotFirst", "true"))
        {
            Login(world);
            // Users 2 to 10; 8, 9 and 10 are friends, and 9 and 10 tie, where "OYUNCU 10" comes
            // first by name though the server lists 9 first.
            int[] scores = { 70, 50, 50 };
            for (int id = 2; id <= 10; id++)
            {
                // Only users 8, 9 and 10 log in with a Facebook token, with ids 208 to 210.
                world.Api("method=login&sid=f" + id + (id < 8 ? "" : "&access_token=t&fbuid=" + (200 + id)));
            }
            for (int id = 8; id <= 10; id++)
            {
                world.Api("method=save&score=" + scores[id - 8] + "&sid=f" + id);
            }
            world.Tap("ScoreBoardButton");
            world.Until("ScoreBoardFriendsDecoration");
            world.Tap("ScoreBoardFriendsDecoration");
            world.Until("\"OYUNCU 1\"");
            string screen = world.Screen;
            Assert.True(screen.IndexOf("\"OYUNCU 8\"") < screen.IndexOf("\"OYUNCU 10\""));
            Assert.True(screen.IndexOf("\"OYUNCU 10\"") < screen.IndexOf("\"OYUNCU 9\""));
            // The test's player has saved no score, so it comes after the three friends.
            Assert.True(screen.IndexOf("\"OYUNCU 9\"") < screen.IndexOf("\"OYUNCU 1\""));
        }
    }

    [Fact]
    public void ACancelledFacebookLoginStoresNothingAndTheServerLoginGoesOn()
    {
        using (World world = new World().Start("fbuid", "100001"))
        {
            world.Set("Facebook.Unity.FacebookStandIn", "CancelLogin", true);
            world.Play();
            Assert.Null(world.App("Token"));
            Assert.Equal("1", world.App("UserId"));
            Assert.DoesNotContain("SettingsButton", world.Screen);
            // The server friend list must not contain the fbuid either.
            Assert.DoesNotContain("100001", world.Api("method=friends&sid=" + world.App("SessionId")));
        }
    }

    [Fact]
    public void AFailedOrRefusedSaveShowsTheConnectionErrorWhoseButtonGoesToTheSplash()
    {
        using (World world = new World().Start())
        {
            world.Play();
            // An unknown session makes the server refuse the save that the GameEnd state sends.
            world.Type("AppController").GetField("SessionId").SetValue(world.Get("AppController", "Instance"), "unknown");
            world.SetState("GameEnd", 10, null);
            world.Until("BAĞLANTI HATASI");
            world.Tap("YENİDEN DENE");
            world.Until(() => world.Top.StartsWith("[splash]"), "splash");

            // A stopped server makes the save request itself fail. The wait also requires the
            // error text to be gone.
            world.Server.Stop();
            world.SetState("GameEnd", 10, null);
            world.Until("BAĞLANTI HATASI");
            world.Tap("YENİDEN DENE");
            world.Until(() => world.Top.StartsWith("[splash]") && !world.Screen.Contains("HATASI"), "splash");
        }
    }

    [Fact]
    public void EveryEaseRunsFromStartToEndThroughTheMiddle()
    {
        // Only direct subclasses of AbstractEase are checked. Arguments follow the usual time,
        // begin, change, duration order: begin 2, change 4, duration 0.5.
        foreach (Type type in typeof(AbstractEase).Assembly.GetTypes())
        {
            if (type.BaseType != typeof(AbstractEase))
            {
                continue;
            }
            AbstractEase ease = (AbstractEase)Activator.CreateInstance(type);
            foreach (EaseDelegate function in new EaseDelegate[] { ease.EaseIn, ease.EaseOut, ease.EaseInOut, ease.EaseNone })
            {
                // At time 0 every curve gives the begin value 2, and at full time it gives 2 + 4 =
                // 6.
                Assert.Equal(2, function(0, 2, 4, 0.5), 6);
                Assert.Equal(6, function(0.5, 2, 4, 0.5), 6);
            }
            // EaseInOut is at the midpoint 4 at half the duration.
            Assert.Equal(4, ease.EaseInOut(0.25, 2, 4, 0.5), 6);
            if (type != typeof(Linear))
            {
                // A quarter of the way through, a straight line gives 2 + 4 × 0.25 = 3. EaseIn
                // must lag below that and EaseOut must lead above it, so Linear is skipped.
                Assert.True(ease.EaseIn(0.125, 2, 4, 0.5) < 3 && ease.EaseOut(0.125, 2, 4, 0.5) > 3, type.Name);
            }
        }
    }
}
