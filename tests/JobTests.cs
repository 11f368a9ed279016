/*
 * Runs each job end to end through World, and asserts on the screen text, the log, preferences,
 * server API answers and private fields read by reflection. A test builds a world, starts it with
 * optional preference name and value pairs, and drives it with taps, frame runs and Until waits.
 * Until takes either text expected on the screen or a condition with a name for the wait. Play
 * brings a started world into a round, the screen with GOL OLUR.
 */
using System.IO;
using Xunit;

/// <summary>
/// One test a job of JOBS.md, each run the way the game runs it: AppController on a GameObject,
/// the server stand-in, frames and taps.
/// </summary>
public class JobTests
{
    [Fact]
    public void FirstStartShowsTheFirstSplashLogsInAndOnlyThenAnswersTheStartButton()
    {
        // Start with no preference pairs is a first start, so the first splash, the one with
        // SplashBackground2, is expected.
        using (World world = new World().Start())
        {
            world.Until("Wellcome");
            Assert.Contains("SplashBackground2", world.Screen);
            // NotFirst is already stored as true while the first splash shows; the help and score
            // board tests start with this same pair to get the later splash.
            Assert.Equal("true", world.Call("UnityEngine.PlayerPrefs", "GetString", "NotFirst"));
            // This tap comes before the login is awaited. GOL OLUR is only checked after a second
            // tap, made once the state is Sync and two more frames have run.
            world.Tap("StartButton");
            // The login counts as done once the server answer carrying the videos key shows up in
            // the log.
            world.Until(() => world.Log.Contains("\"videos\""), "login");
            Assert.Equal("1", world.App("UserId"));
            Assert.Equal("20170101", world.Call("UnityEngine.PlayerPrefs", "GetString", "updateDate"));
            Assert.Equal("Sync", world.Get(world.App("CurrentState"), "Type"));
            world.Run(2);
            world.Tap("StartButton");
            world.Until("GOL OLUR");
            Assert.DoesNotContain("Exception", world.Log);
        }
    }

    [Fact]
    public void LaterStartShowsThePlainSplashAndLogsInWithTheStoredUserAndFacebook()
    {
        using (World world = new World().Start())
        {
            // The first start logs in once; starting again with the fbuid pair makes a second
            // login.
            world.Until(() => world.Log.Contains("\"videos\""), "first login");
            world.Start("fbuid", "100001");
            // Two occurrences of the videos key split the log into three parts, so a length of 3
            // means the second login has arrived.
            world.Until(() => world.Log.Split("\"videos\"").Length == 3, "second login");
            Assert.Contains("SplashBackground", world.Screen);
            Assert.DoesNotContain("SplashBackground2", world.Screen);
            // The user id 1 from the first start is kept across the restart.
            Assert.Equal("1", world.App("UserId"));
            Assert.True((bool)world.Get("Facebook.Unity.FB", "IsLoggedIn"));
            // The friends call with the current session returns the fbuid 100001, so the restart's
            // Facebook login reached the server.
            Assert.Contains("\"fbuid\":\"100001\"", world.Api("method=friends&sid=" + world.App("SessionId")));
        }
    }

    [Fact]
    public void AFailedPingShowsTheConnectionErrorAndItsButtonRetries()
    {
        // Built with false, the world's first start ends on the connection error; Serve comes
        // before the retry tap, so the retry can get through to a round.
        using (World world = new World(false).Start())
        {
            world.Until("BAĞLANTI HATASI");
            Assert.Contains("YENİDEN DENE", world.Screen);
            world.Serve();
            world.Tap("YENİDEN DENE");
            world.Play();
            Assert.Contains("GOL OLUR", world.Screen);
        }
    }

    [Fact]
    public void ARoundDownloadsTheClipsScoresARightAnswerAndCrossesAWrongOne()
    {
        using (World world = new World().Start())
        {
            world.Play();
            Assert.Contains("Audio: play background_loop (loop)", world.Log);
            // The downloads count as finished once the fourth clip file exists in the world's data
            // path.
            world.Until(() => File.Exists(Path.Combine(world.DataPath, "clip4.mp4")), "downloads");
            world.Tap("GOL OLUR");
            // A right answer shows +10 together with the green button and background.
            world.Until("\"+10\"");
            Assert.Contains("GreenButton", world.Screen);
            Assert.Contains("GreenBackground", world.Screen);
            // Answering GOL OLUR on this clip is wrong, so the red button, red background and ball
            // cross follow.
            world.Answer("GOL OLUR");
            Assert.Contains("RedButton", world.Screen);
            world.Until("RedBackground");
            Assert.Contains("BallCross", world.Screen);
            world.Paused();
            Assert.Contains("\"3\"", world.Screen);
        }
    }

    [Fact]
    public void TheSkipButtonPlaysTheRewardedVideoAndBringsTheNextClip()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.Tap("SkipButton");
            world.Until("Loader");
            world.Paused();
            Assert.Contains("AdMob rewarded video", world.Log);
            Assert.Contains("\"2\"", world.Screen);
            Assert.DoesNotContain("BallCross", world.Screen);
            // Index 0 of the Facebook events is gameStart, as the events test checks, so index 1
            // is the next event, here the skip.
            Assert.Contains("skip", world.FacebookEvents()[1].ToString());
        }
    }

    [Fact]
    public void OutOfLivesTheExtraLifePictureAddsALifeAndPlayGoesOn()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.OutOfLives();
            // Tapping the ball-end picture while out of lives plays an AdColony ad instead of
            // ending the game.
            world.Tap("BallEndDecoration");
            world.Paused();
            Assert.Contains("AdColony ad", world.Log);
            Assert.DoesNotContain("HAKKIN BİTTİ", world.Screen);
            Assert.Contains("extra", world.FacebookEvents()[1].ToString());
            // The added life: a right answer brings the next clip, not the game end.
            world.Answer(World.RightAnswer(4));
            world.Paused();
            Assert.DoesNotContain("TEBRİKLER!", world.Screen);
        }
    }

    [Fact]
    public void WhenLivesRunOutAgainTheInterstitialShowsAndTheSavedScoreIsCountedUp()
    {
        using (World world = new World().Start())
        {
            world.Play();
            // One right answer on clip 1, then wrong answers on clips 2 to 4, run out the lives
            // with a score of 10.
            world.Answer(World.RightAnswer(1));
            for (int clip = 2; clip <= 4; clip++)
            {
                world.Answer(World.WrongAnswer(clip));
            }
            world.Until("HAKKIN BİTTİ");
            // The extra life is taken and then lost on one more wrong answer, so this time the
            // game ends and the interstitial plays.
            world.Tap("BallEndDecoration");
            world.Answer(World.WrongAnswer(1));
            world.Until("TEBRİKLER!");
            Assert.Contains("AdMob interstitial", world.Log);
            // The popup alone: the score counted up to what the server saved, and the best score.
            world.Until(() => world.Top.Split("\"10\"").Length == 3, "counted score and best score");
            Assert.Contains("\"score\":10", world.Log);
            world.Until("sparkle00");
            // The banner read here belongs to the game end state, and it has to be shown by the
            // time the sparkle appears.
            Assert.True((bool)world.Get(world.Get(world.App("CurrentState"), "_adMobBanner"), "IsShown"));
            world.Tap("StartButton");
            world.Paused();
            Assert.DoesNotContain("TEBRİKLER!", world.Screen);
            // Start from the game end begins a new round, which shows 0.
            Assert.Contains("\"0\"", world.Screen);
            // A second round that scores less shows the first round's score as the best.
            world.OutOfLives();
            world.Tap("CloseButton");
            // The new round ends with 0 while the best stays at the first round's 10.
            world.Until(() => world.Top.Contains("TEBRİKLER!") && world.Top.Contains("\"0\"") && world.Top.Contains("\"10\""), "saved score and the first round's best");
        }
    }

    [Fact]
    public void TheScoreBoardFromTheSplashListsScoresAndLogsInForFriends()
    {
        // With NotFirst already true the plain splash shows, and the score board can be opened
        // from it.
        using (World world = new World().Start("NotFirst", "true"))
        {
            world.Until(() => world.Log.Contains("\"videos\""), "login");
            // Five players above this one put its row sixth, the first one below the top five.
            for (int id = 2; id <= 6; id++)
            {
                world.Api("method=login&sid=s" + id);
                world.Api("method=save&score=" + id * 10 + "&sid=s" + id);
            }
            world.Tap("ScoreBoardButton");
            world.Until("ScoreBoardFriendsDecoration");
            world.Tap("GENEL SIRALAMA");
            world.Until("OYUNCU 1");
            // The separator's row is 4 more than the row of OYUNCU 1, just below it.
            Assert.Equal(world.RowY("\"OYUNCU 1\"") + 4, world.RowY("ScoreBoardMainSeperator"));
            world.Tap("ARKADAŞLARIM");
            world.Until("ScoreBoardFriendsDecoration");
            world.Tap("ScoreBoardFriendsDecoration");
            // The overall tab, tapped while the login is on its way, gives way to the friends
            // list that the login brings; the two lists never share the panel.
            world.Until(() => (bool)world.Get(world.Get("QueueLoader", "Instance"), "_loading"), "login request");
            world.Tap("GENEL SIRALAMA");
            // The friends list is in once the fbuid shows in the log; OYUNCU 2 must then be off
            // screen, so the overall list did not replace it.
            world.Until(() => world.Log.Contains("\"fbuid\":\"100001\""), "friends");
            world.Until("ScoreBoardMainSeperator");
            Assert.DoesNotContain("OYUNCU 2", world.Screen);
            // The login that brought the friends also stored the Facebook id in the app.
            Assert.Equal("100001", world.App("FacebookId"));
            world.Tap("CloseButton");
            // The splash is back once SKOR is no longer on screen.
            world.Until(() => !world.Screen.Contains("SKOR"), "splash");
            Assert.StartsWith("[splash]", world.Top);
        }
    }

    [Fact]
    public void TheScoreBoardFromTheGameEndClosesBackToTheGameEnd()
    {
        using (World world = new World().Start())
        {
            world.Play();
            // The running round's banner view is handed to the GameEnd state with the score 40, so
            // the check after closing the score board is on that same object.
            object banner = world.Get(world.App("CurrentState"), "_adMobBannerView");
            world.SetState("GameEnd", 40, banner);
            world.Until("TEBRİKLER!");
            world.Tap("ScoreBoardButtonBig");
            world.Until("ScoreBoardFriendsDecoration");
            world.Tap("GENEL SIRALAMA");
            world.Until("OYUNCU 1");
            world.Tap("CloseButton");
            world.Until(() => world.Top.Contains("TEBRİKLER!") && world.Top.Contains("\"40\""), "game end");
            Assert.True((bool)world.Get(banner, "IsShown"));
        }
    }

    [Fact]
    public void HelpOpensOverTheSplashAndCloses()
    {
        using (World world = new World().Start("NotFirst", "true"))
        {
            // NotFirst set to true gives the plain splash, where the help button is awaited.
            world.Until("HelpButton");
            world.Tap("HelpButton");
            world.Until("YARDIM");
            Assert.Contains("Help", world.Top);
            world.Tap("CloseButton");
            world.Until(() => !world.Screen.Contains("YARDIM"), "help closed");
            Assert.StartsWith("[splash]", world.Top);
        }
    }

    [Fact]
    public void SettingsShowTheProfileAndItsExitLogsOut()
    {
        using (World world = new World().Start("fbuid", "100001"))
        {
            world.Play();
            world.Tap("SettingsButton");
            world.Until("AYARLAR");
            Assert.Contains("\"DENEME KULLANICI\"", world.Screen);
            world.Tap("exitButton");
            world.Until(() => !world.Screen.Contains("AYARLAR"), "logout");
            // After the exit the app holds user id 2, and Facebook is logged out.
            Assert.Equal("2", world.App("UserId"));
            Assert.False((bool)world.Get("Facebook.Unity.FB", "IsLoggedIn"));
            Assert.DoesNotContain("SettingsButton", world.Screen);
        }
    }

    [Fact]
    public void TheBackButtonStopsTheDownloadsAndGoesBackToTheSplash()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.Tap("BackButton");
            world.Until(() => world.Top.StartsWith("[splash]"), "splash");
            // A false _convoy on the video controller marks the downloads as stopped.
            Assert.False((bool)world.Get(world.Get("VideoController", "Instance"), "_convoy"));
        }
    }

    [Fact]
    public void AppEventsGoToFacebookWithTheFbuidOnlyWhileConnected()
    {
        // The text null stands for no fbuid: that world starts without the pair, and the gameStart
        // event's fbuid value is expected to be the text null.
        foreach (string fbuid in new string[] { "null", "100001" })
        {
            using (World world = new World().Start(fbuid == "null" ? new string[0] : new string[] { "fbuid", fbuid }))
            {
                world.Play();
                object gameStart = world.FacebookEvents()[0];
                Assert.Equal("gameStart", world.Get(gameStart, "Key"));
                Assert.Equal(fbuid, ((System.Collections.Generic.Dictionary<string, object>)world.Get(gameStart, "Value"))["fbuid"]);
            }
        }
        // Without a connection, neither the error screen nor a switch to the score board followed
        // by a frame sends any event.
        using (World world = new World(false).Start())
        {
            world.Until("BAĞLANTI HATASI");
            world.SetState("ScoreBoard", "splash");
            world.Run(1);
            Assert.Empty(world.FacebookEvents());
        }
    }

    [Fact]
    public void MusicLoopsAndFadesAndEffectsPlayOnTheirEvents()
    {
        using (World world = new World().Start())
        {
            world.Play();
            world.Tap("GOL OLUR");
            world.Answer("GOL OLUR");
            // The music source is read by reflection from the MusicPlayer instance after a right
            // and a wrong answer.
            object music = world.Get(world.Get("MusicPlayer", "Instance"), "_audioSource");
            // The volume is compared to two decimal places.
            Assert.Equal(0.3f, (float)world.Get(music, "volume"), 2);
            Assert.True((bool)world.Get(music, "loop"));
            foreach (string sound in new string[] { "whistle_play", "answer_right", "booh" })
            {
                Assert.Contains("Audio: play " + sound, world.Log);
            }
        }
    }

    [Fact]
    public void OneSignalIsInitialisedWithTheOpenedNotificationHandler()
    {
        using (World world = new World().Start())
        {
            // A single frame is enough for OneSignal to get its app id and opened-notification
            // handler.
            world.Step();
            Assert.Equal("YOUR_ONESIGNAL_APP_ID", world.Get("OneSignal", "AppId"));
            Assert.NotNull(world.Get("OneSignal", "NotificationOpenedHandler"));
        }
    }
}
