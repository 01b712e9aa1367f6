/*
 * Drives the roller ball's MainScene menus through scripted sessions: start-up, mode choice and
 * level picker, settings, leaderboard, more games and the quit panel. Assertions read the block
 * printed after each command, screen listings of the visible items, prefs dumps, and native: lines
 * for ad and event calls.
 */
using Xunit;
using static Session;

/// <summary>The roller ball's menus in MainScene.</summary>
public class MenuTests
{
    /// <summary>
    /// What screen lists while the level picker is open, in listing order; the main menu items are
    /// gone, unlike under settings, where they stay listed.
    /// </summary>
    const string Picker = "  ChooseScene_bg\n  ChooseScene_playbtn\n  ChooseScene_backbtn\n  Scene1\n  Scene2\n  Scene3\n  Scene4\n  Scene5\n";

    [Fact]
    public void StartUpShowsLoadingThenTheMainMenuWithBannerAndMusic()
    {
        // During 125 frames the native bridge starts but MainScene does not load; it loads on the
        // next frame, and 0.02 s later the banner is hidden and then shown again.
        string output = Run("frames 125\nframes 1\nshow loading_bg\nwait 0.02\nscreen\nframes 2\n");

        Assert.Contains("-------nativebridge--------->>init nativebridge", output.Printed("frames 125"));
        Assert.DoesNotContain("scene: MainScene", output.Printed("frames 125"));
        Assert.Contains("scene: MainScene", output.Printed("frames 1"));
        Assert.Contains("in view", output.Printed("show loading_bg"));
        Assert.Contains("native: showBannerAd_JALBEVIA False\n-------nativebridge--------->>ShowBanner:True\nnative: showBannerAd_JALBEVIA True",
            output.Printed("wait 0.02"));
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
        Assert.Contains("sound: backmusic", output.Printed("frames 2"));
    }

    /// <summary>
    /// Each mode button reports its own target name and shows only the picker. Played without a
    /// drag, it saves level 3 under that mode's key.
    /// </summary>
    [Theory]
    [InlineData("MainScene_classicbtn", "classic", "ClassicChooseSceneIndex")]
    [InlineData("MainScene_progressivebtn", "challenge", "ProgressiveChooseSceneIndex")]
    public void ModeButtonSetsTheModeAndOpensThePicker(string button, string report, string modeKey)
    {
        string output = Run(MainMenu + "click " + button + "\nscreen\nshow Camera_choose\nclick ChooseScene_playbtn\nprefs\n");

        Assert.Contains("{\"event_type\":\"buttton\",\"target_name\":\"" + report + "\",\"target_type\":\"0\",\"target_suoshu\":\"mianView\"}",
            output.Printed("click " + button));
        Assert.Equal("> screen\n" + Picker, output.Printed("screen"));
        Assert.Contains("active True", output.Printed("show Camera_choose"));
        Assert.Contains("  " + modeKey + " = 3\n", output.Printed("prefs"));
    }

    [Theory]
    [InlineData("click ChooseScene_backbtn")]
    [InlineData("key Escape")]
    public void PickerBackBringsTheMenuBack(string back)
    {
        string output = Run(MainMenu + "click MainScene_classicbtn\n" + back + "\nscreen\nshow Camera_choose\n");

        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
        Assert.Contains("active False", output.Printed("show Camera_choose"));
        Assert.DoesNotContain("showRectAd", output);
    }

    [Fact]
    public void CarouselPicksTheLevelThatGameSceneFollows()
    {
        string output = Run(MainMenu + "click MainScene_classicbtn\nmove Cam_draggable -200 0 0\nclick ChooseScene_playbtn\nprefs\n"
            + "show Board\nshow Star\nshow pause_btn\nwait 1.5\nshow ball1\n");

        Assert.Contains("scene: GameScene", output.Printed("click ChooseScene_playbtn"));
        // The -200 drag moves the carousel from level 3 to level 2, and SceneTexture follows it.
        Assert.Contains("  ClassicChooseSceneIndex = 2\n  SceneTexture = 2\n", output.Printed("prefs"));
        Assert.Contains("[SceneMat0 SceneTexs_02_0 RGBA(1, 1, 1, 1); SceneMat1 SceneTexs_02_1", output.Printed("show Board"));
        Assert.Contains("SceneMat5 SceneTexs_02_5", output.Printed("show Board"));
        Assert.Contains("materials [star RGBA(0, 0.376, 0.937, 1)]", output.Printed("show Star"));
        // Level 2 gives pausebtn_tex1 and trailmats1, one below the level number, just as level 4
        // gives pausebtn_tex3 below.
        Assert.Contains("texture pausebtn_tex1", output.Printed("show pause_btn"));
        Assert.Contains("materials [trailmats1 ", output.Printed("show ball1"));
    }

    [Fact]
    public void ItemTapPicksItsLevel()
    {
        string output = Run(MainMenu + "click MainScene_progressivebtn\nclick Scene4\nprefs\nshow Board\nshow pause_btn\n");

        // Tapping an item starts that level at once, without the play button.
        Assert.Contains("\"target_name\":\"scene\",\"target_type\":\"0\",\"target_suoshu\":\"chooseView\"", output.Printed("click Scene4"));
        Assert.Contains("scene: GameScene", output.Printed("click Scene4"));
        Assert.Contains("  ProgressiveChooseSceneIndex = 4\n  SceneTexture = 4\n", output.Printed("prefs"));
        Assert.Contains("SceneMat0 SceneTexs_04_0", output.Printed("show Board"));
        Assert.Contains("texture pausebtn_tex3", output.Printed("show pause_btn"));
    }

    [Fact]
    public void SettingsShowTheSavedChoicesAndCloseByTapOrEscape()
    {
        string output = Run(MainMenu + "click MainScene_settingbtn\nscreen\nclick SettingScene_backbtn\nshow SettingScene_bg\n"
            + "click MainScene_settingbtn\nkey Escape\nshow SettingScene_soundonbtn\n");

        // Settings open over the menu, which stays listed. The saved defaults show sound on,
        // gravity off and handling off.
        Assert.Equal("> screen\n" + Menu + "  SettingScene_bg\n  SettingScene_blackbg\n  SettingScene_backbtn\n  SettingScene_sound\n"
            + "  SettingScene_soundonbtn\n  SettingScene_gravity\n  SettingScene_gravityoffbtn\n  SettingScene_handling\n"
            + "  SettingScene_handlingoffbtn\n", output.Printed("screen"));
        Assert.Contains("out of view", output.Printed("show SettingScene_bg"));
        Assert.Contains("out of view", output.Printed("show SettingScene_soundonbtn"));
        Assert.DoesNotContain("showRectAd", output);
    }

    [Fact]
    public void SettingsTogglesSaveSetTheFlagsAndSwapTheirButtons()
    {
        // Each toggle flips its setting and swaps its button: soundonbtn stops the music,
        // gravityoffbtn turns gravity on and handlingoffbtn turns the trail on.
        string output = Run(MainMenu + "click MainScene_settingbtn\nclick SettingScene_soundonbtn\nclick SettingScene_gravityoffbtn\n"
            + "click SettingScene_handlingoffbtn\nshow BackMusic(Clone)\nprefs\nkey Escape\nclick MainScene_settingbtn\nscreen\n"
            + "click SettingScene_soundoffbtn\nkey Escape\nclick MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 1.5\n"
            + "click pause_btn\nshow pause_gravityonbtn\nshow pause_handlingonbtn\n");

        Assert.Contains("sound backmusic stopped", output.Printed("show BackMusic(Clone)"));
        Assert.Equal("> prefs\n  RollerBall_gravity = on\n  RollerBall_sound = off\n  RollerBall_trail = on\n", output.Printed("prefs"));
        string settings = output.Printed("screen");
        foreach (string shown in new[] { "soundoffbtn", "gravityonbtn", "handlingonbtn" }) Assert.Contains("  SettingScene_" + shown + "\n", settings);
        foreach (string hidden in new[] { "soundonbtn", "gravityoffbtn", "handlingoffbtn" }) Assert.DoesNotContain("  SettingScene_" + hidden + "\n", settings);
        // Turning sound back on restarts the back music.
        Assert.Contains("sound: backmusic", output.Printed("click SettingScene_soundoffbtn"));
        // The pause menu in a game shows the same saved gravity and handling states.
        Assert.Contains("in view", output.Printed("show pause_gravityonbtn"));
        Assert.Contains("in view", output.Printed("show pause_handlingonbtn"));
    }

    [Fact]
    public void LeaderboardShowsTheSavedScoresHighestFirstAndEscapeClosesIt()
    {
        // Two classic games: nine Center_10 throws score 90 and nine Center_20 throws score 180.
        string output = Run(ClassicGame + NineThrows("Center_10") + "click ScoreBoard_continuebtn\nwait 1.5\n"
            + NineThrows("Center_20") + "click ScoreBoard_backtomenubtn\nframes 2\nclick MainScene_paimingbtn\nscreen\n"
            + "click Paiming_classicbtn\nclick Paiming_progressivebtn\nkey Escape\nshow Paiming_backbtn\n");

        Assert.Contains("Show Leaderboard\n", output.Printed("click MainScene_paimingbtn"));
        Assert.Contains("\"target_name\":\"Leaderboard\"", output.Printed("click MainScene_paimingbtn"));
        // Rows come highest first, and a third, unused row stays blank.
        Assert.Contains("score_label0 \"180\"\n  date_label0 \"" + Today + "\"\n  score_label1 \"90\"\n  date_label1 \"" + Today
            + "\"\n  score_label2 \"\"\n  date_label2 \"\"\n", output.Printed("screen"));
        Assert.Contains("  Paiming_backbtn\n", output.Printed("screen"));
        Assert.Contains("Show Leaderboard0", output.Printed("click Paiming_classicbtn"));
        Assert.Contains("Show Leaderboard1", output.Printed("click Paiming_progressivebtn"));
        Assert.Contains("out of view", output.Printed("show Paiming_backbtn"));
    }

    [Fact]
    public void MoreGamesOpensTheSpiralGame()
    {
        string output = Run(MainMenu + "click MainScene_moregamebtn\nframes 1\nshow startPnl\n");

        Assert.Contains("\"target_name\":\"rolling\"", output.Printed("click MainScene_moregamebtn"));
        Assert.Contains("scene: Spiral Game", output.Printed("click MainScene_moregamebtn"));
        Assert.Contains("in view", output.Printed("show startPnl"));
    }

    [Fact]
    public void EscapeTogglesTheQuitPanelAndYesQuits()
    {
        string output = Run(MainMenu + "key Escape\nshow quitPnl\nkey Escape\nshow quitPnlBlock\nkey Escape\n"
            + "click QuitCanvas OnQuitNoBtnClick\nkey Escape\nclick QuitCanvas OnQuitYesBtnClick\nscreen\n");

        // The first two ad lines come from start-up. After that, each Escape or No alternates
        // between opening (banner off, rect ad on) and closing, and the sequence ends on an open
        // before Yes quits.
        string[] ads = output.Split('\n').Where(l => l.StartsWith("native: show")).Skip(2).ToArray();
        Assert.Equal(Repeat("native: showBannerAd_JALBEVIA False,native: showRectAd_JALBEVIA True,"
            + "native: showBannerAd_JALBEVIA True,native: showRectAd_JALBEVIA False,", 2)
            + "native: showBannerAd_JALBEVIA False,native: showRectAd_JALBEVIA True,", string.Join(",", ads) + ",");
        Assert.Contains("active True", output.Printed("show quitPnl"));
        // Closing by Escape leaves the panel's block at x -1600.
        Assert.Contains("at (-1600, 0, 0)", output.Printed("show quitPnlBlock"));
        Assert.EndsWith("> click QuitCanvas OnQuitYesBtnClick\nquit\n", output);
    }
}
