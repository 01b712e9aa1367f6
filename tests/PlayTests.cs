/*
 * Drives GameScene play through scripted sessions: throws by swipe, scoring through trigger boxes,
 * walls and bumpers, tilt, pause, the score board, challenge goals and the revive offer. Checks
 * read ball velocities and positions, visible items, prefs and native: ad calls from the printed
 * output.
 */
using Xunit;
using static Session;

/// <summary>The roller ball's play in GameScene.</summary>
public class PlayTests
{
    /// <summary>
    /// Score board listing for string.Format, where {0} is this game's score and {1} the all-time
    /// high.
    /// </summary>
    const string Results = "  scoreboardoffset\n  ScoreBoard_yourscore \"{0}\"\n  ScoreBoard_alltimehighscore \"{1}\"\n"
        + "  scoreBoard_newHighScore\n  ScoreBoard_continuebtn\n  ScoreBoard_backtomenubtn\n";

    [Fact]
    public void ClassicGameThrowsNineBallsOneAtATimeAndShowsTheScoreBoard()
    {
        string output = Run(MainMenu + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nframes 1\nshow MainCamera\nwait 1.5\n"
            + "show ball1\nswipe 240 100 240 400\nshow ball1\nshow ball2\nshow Title5\n" + Repeat("frames 1\nshow ball1\n", 20)
            + "trigger ScoreTriggerCenter_20 ball1 exit\nwait 0.5\n"
            + "show ball2\n" + Throws(Enumerable.Repeat("Center_20", 8).ToArray()) + "wait 2.5\nscreen\nprefs\n");

        // The camera starts its MoveBack animation on the first frame in GameScene.
        Assert.Contains("animation MoveBack playing", output.Printed("show MainCamera"));
        Assert.Equal(0, output.Shown("ball1")[0].Vector("velocity")[2]);
        // Before the swipe ball1 has no forward speed; a straight swipe from y 100 to 400 throws
        // it at 9.1 along z.
        Assert.Equal(9.1f, output.Shown("ball1")[1].Vector("velocity")[2], 3);
        Assert.Contains("> show ball2\nno object ball2\n", output);
        // Past the pass box the ball flies on from where it crossed: no frame outruns its speed.
        output.Shown("ball1").Skip(1).NeverOutruns(9.1f);
        // Title5 shows the balls left: of nine, one has been thrown, so title_tex8.
        Assert.Contains("title_tex8", output.Printed("show Title5"));
        // ball2 appears only after ball1 leaves the score box, so the earlier show finds no ball2.
        Assert.Single(output.Shown("ball2"));
        // Nine Center_20 passes at 20 each give 180, which is also the new high.
        Assert.Equal("> screen\n" + string.Format(Results, 180, 180), output.Printed("screen"));
        // The first game saves ModeFirst and one history entry, the score followed by today's
        // date.
        Assert.Contains("  HighScore = 180\n  ModeFirst = 1\n  RollerBall_scoreHistroy = 180," + Today + ";\n", output.Printed("prefs"));
        Assert.Contains("native: showBannerAd_JALBEVIA True", output.Printed("wait 2.5"));
        // A finished classic game asks for no interstitial.
        Assert.DoesNotContain("showInterstitialAd", output);
    }

    [Fact]
    public void TrailModeThrowsWithAVelocityFromTheSwipeOverTheTable()
    {
        string output = Run(MainMenu + "click MainScene_settingbtn\nclick SettingScene_handlingoffbtn\nkey Escape\n"
            + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 2\nswipe 240 100 240 400 0.2\nshow ball1\nshow Title5\n");

        float[] velocity = output.Printed("show ball1").Vector("velocity");
        // With the trail on, a 0.2 s swipe throws at 7.2 straight ahead rather than 9.1, and the
        // ball stays enabled.
        Assert.Equal(new[] { 0, 7.2f }, new[] { velocity[0], velocity[2] });
        Assert.DoesNotContain("disabled", output.Printed("show ball1"));
        Assert.Contains("title_tex8", output.Printed("show Title5"));
    }

    [Fact]
    public void TiltMovesTheCameraAndPushesTheRollingBall()
    {
        string output = Run(MainMenu + "click MainScene_settingbtn\nclick SettingScene_gravityoffbtn\nkey Escape\n"
            + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 1.5\ntilt 0.7\nwait 3\nshow MainCamera\n"
            + "swipe 240 100 240 400\nwait 0.1\nshow ball1\n");

        // A tilt of 0.7 with gravity on moves the camera to an x between 0.12 and 0.14, while its
        // height and depth stay at 1.8 and -4.1. A thrown ball also picks up some sideways speed.
        float[] camera = output.Printed("show MainCamera").Vector("at");
        Assert.InRange(camera[0], 0.12f, 0.14f);
        Assert.Equal(new[] { 1.8f, -4.1f }, new[] { camera[1], camera[2] });
        Assert.InRange(output.Printed("show ball1").Vector("velocity")[0], 0.3f, 0.6f);
    }

    [Fact]
    public void WallsBumpersAndRoadTriggersTurnTheBall()
    {
        string output = Run(ClassicGame + "swipe 240 100 300 400\nshow ball1\ncollide ball1 left\nshow ball1\n"
            + "collide ball1 Cylinder_left\nshow ball1\ntrigger RoadTrigger_left ball1 enter\nshow ball1\n"
            + "collide ball1 Cylinder_right\nshow ball1\n");

        // v holds ball1's velocity after the throw and after each hit, in that order.
        float[][] v = output.Shown("ball1").Select(l => l.Vector("velocity")).ToArray();
        // Worked through: 0.896 becomes -0.672 off the wall (times -0.75, with z times 1.2),
        // -0.712 after Cylinder_left, 0.534 after the road trigger and 0.574 after Cylinder_right.
        Assert.Equal(0.896f, v[0][0], 0.002f);
        Assert.Equal(-0.75f * v[0][0], v[1][0], 0.002f);
        Assert.Equal(1.2f * v[0][2], v[1][2], 0.002f);
        Assert.Equal(v[1][0] - 0.04f, v[2][0], 0.002f);
        Assert.Equal(-0.75f * v[2][0], v[3][0], 0.002f);
        Assert.Equal(v[3][0] + 0.04f, v[4][0], 0.002f);
    }

    [Fact]
    public void ScoreBoardContinueStartsANewGameAndBackOpensTheMenu()
    {
        string output = Run(ClassicGame + NineThrows("Center_10") + "click ScoreBoard_continuebtn\nshow scoreboardoffset\n"
            + "show MainCamera\nwait 1.5\nshow ball1\n" + ShowScore + NineThrows("Center_guaijiao")
            + "click ScoreBoard_backtomenubtn\nframes 1\nscreen\n");

        // Continue hides the board, replays the camera move, and leaves ball1 at rest with the
        // score back at 0.
        Assert.Contains("out of view", output.Printed("show scoreboardoffset"));
        Assert.Contains("animation MoveBack playing", output.Printed("show MainCamera"));
        Assert.Contains("velocity (0, 0, 0)", output.Printed("show ball1"));
        Assert.Equal(new[] { 0 }, output.Scores());
        Assert.Contains("scene: MainScene", output.Printed("click ScoreBoard_backtomenubtn"));
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
    }

    [Fact]
    public void ChallengeShowsTheTargetAndGoesOnAtItOrEndsBelowIt()
    {
        string output = Run(MainMenu + "click MainScene_progressivebtn\nclick ChooseScene_playbtn\nwait 1.1\n"
            + "show GoalThree0\nshow GoalThree1\nshow GoalThree2\nshow Animation_goal\nwait 0.8\nshow Animation_goal\nwait 1.7\n"
            + Throws("Left_100", "Left_100", "Right_100", "Center_guaijiao", "Center_guaijiao", "Center_guaijiao", "Center_guaijiao",
                "Center_guaijiao", "Center_guaijiao") + "wait 2.5\nscreen\nclick Congratulation_continuebtn\nwait 1.1\nshow GoalThree0\nwait 2.5\n"
            + Throws("Left_100", "Left_100", "Right_100", "Right_100", "Center_guaijiao", "Center_guaijiao", "Center_guaijiao",
                "Center_guaijiao", "Center_guaijiao") + "wait 2.5\nshow nextgoal_label\nprefs\nclick Congratulation_continuebtn\nwait 3.6\n"
            + NineThrows("Center_guaijiao") + "key R\nwait 2.5\nscreen\nclick GameOver_newgamebtn\nwait 1.1\nshow GoalThree0\nwait 2.5\n"
            + NineThrows("Center_guaijiao") + "key R\nwait 2.5\nclick GameOver_exitbtn\nframes 1\nscreen\n");

        // The goal's three digit images read 3, 0, 0, a target of 300.
        Assert.Equal(new[] { "Goal_scoretex3", "Goal_scoretex0", "Goal_scoretex0" },
            new[] { 0, 1, 2 }.Select(i => output.Shown("GoalThree" + i)[0].Split("texture ")[1]));
        float[] goal = output.Shown("Animation_goal").Select(l => l.Vector("at")[0]).ToArray();
        // The goal banner starts off screen to the left and is near the middle 0.8 s later.
        Assert.True(goal[0] < -1500 && goal[1] > -100 && goal[1] < 100, string.Join(",", goal));
        // 100 + 100 + 100 with six throws that score nothing meets 300 exactly, which is enough to
        // go on; the next goal is 400.
        Assert.Contains("> screen\n  congratulationoffset\n  nextgoal_label \"400\"\n", output);
        Assert.Contains("texture Goal_scoretex4", output.Shown("GoalThree0")[1]);
        Assert.Contains("text \"500\"", output.Printed("show nextgoal_label"));
        // Meeting 400 in the second round saves it as the best and raises the goal to 500.
        Assert.Contains("  RollerBestScore = 400\n", output.Printed("prefs"));
        Assert.Equal("> screen\n  gameoveroffset\n  yourscore_label \"0\"\n  progressive_alltimehighscore_label \"500\"\n"
            + "  Progressive_gameover_highScore\n  GameOver_newgamebtn\n  GameOver_exitbtn\n", output.PrintedAll("screen")[1]);
        // In the stretch from key R to the next screen listing, the failed round asks for an
        // interstitial.
        int declined = output.IndexOf("> key R\n");
        Assert.Contains("native: showInterstitialAd_JALBEVIA", output.Substring(declined, output.IndexOf("> screen\n", declined) - declined));
        Assert.Contains("\"target_name\":\"playagain\"", output.Printed("click GameOver_newgamebtn"));
        // A new game starts the goal again at 300.
        Assert.Contains("texture Goal_scoretex3", output.Shown("GoalThree0")[2]);
        Assert.Contains("scene: MainScene", output.Printed("click GameOver_exitbtn"));
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
    }

    [Fact]
    public void ReviveCountsDownAndAWatchedVideoGoesOnWithThreeBalls()
    {
        // Strips any wait 2.5 from the throws so the countdown is read 2.5 s after the last one:
        // text 3, with the image fill near half.
        string output = Run(ChallengeGame + NineThrows("Center_guaijiao").Replace("wait 2.5\n", "") + "wait 2.5\nshow cdTxt\nshow cdImg\n"
            + "click Global OnVideoContinueClick\nwait 1\nshow revivePnl\nreward\nshow revivePnl\nwait 1.5\n" + ShowScore
            + "show Title5\nswipe 240 100 240 400\nshow Title4\nshow Title5\n");

        Assert.Contains("text \"3\"", output.Printed("show cdTxt"));
        Assert.InRange(float.Parse(output.Printed("show cdImg").Split("fill ")[1].Split(',')[0]), 0.4f, 0.6f);
        Assert.Contains("native: showRewardedVideoAd_JALBEVIA", output.Printed("click Global OnVideoContinueClick"));
        // The panel stays up while the video plays and closes only when the reward arrives.
        Assert.Contains("active True", output.Shown("revivePnl")[0]);
        Assert.Contains("\"target_name\":\"continueVedio-Success\"", output.Printed("reward"));
        Assert.Contains("active False", output.Shown("revivePnl")[1]);
        // After the revive, play goes on with three balls, then two after the next throw, and no
        // game over shows.
        Assert.Contains("title_tex3", output.Shown("Title5")[0]);
        Assert.Contains("title_tex2", output.Shown("Title5")[1]);
        Assert.DoesNotContain("gameoveroffset", output);
    }

    [Fact]
    public void PauseFreezesPlayBlocksThrowsAndSavesItsToggles()
    {
        string output = Run(ClassicGame + Throws("Center_10") + "click pause_btn\nshow pause_bg\nshow ball1\nwait 1\n"
            + "swipe 240 100 240 400\nshow ball1\nshow Title5\nclick pause_soundonbtn\nclick pause_gravityoffbtn\nclick pause_handlingoffbtn\n"
            + "prefs\nshow pause_soundoffbtn\nshow pause_gravityonbtn\nshow pause_handlingonbtn\nclick pause_continuebtn\n"
            + "show pause_menubtn\nkey Escape\nshow pause_continuebtn\nkey Escape\nclick pause_btn\nclick pause_menubtn\nframes 1\nscreen\n");

        Assert.Contains("native: showBannerAd_JALBEVIA True", output.Printed("click pause_btn"));
        Assert.Contains("in view", output.Printed("show pause_bg"));
        // While paused, ball1 stays put through a second and a swipe, and Title5 still shows eight
        // left, so nothing was thrown.
        Assert.Equal(output.Shown("ball1")[0].Vector("at"), output.Shown("ball1")[1].Vector("at"));
        Assert.Contains("title_tex8", output.Printed("show Title5"));
        // Pause toggles save the same prefs as the settings screen.
        Assert.Contains("  RollerBall_gravity = on\n  RollerBall_sound = off\n  RollerBall_trail = on\n", output.Printed("prefs"));
        foreach (string button in new[] { "soundoffbtn", "gravityonbtn", "handlingonbtn" })
            Assert.Contains("in view", output.Printed("show pause_" + button));
        Assert.Contains("native: showBannerAd_JALBEVIA False", output.Printed("click pause_continuebtn"));
        // After continue, the first Escape reopens the pause menu.
        Assert.Contains("out of view", output.Printed("show pause_menubtn"));
        Assert.Contains("in view", output.Printed("show pause_continuebtn"));
        Assert.Contains("scene: MainScene", output.Printed("click pause_menubtn"));
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
    }

    [Fact]
    public void EscapeOnTheGameOverScreenOpensTheMenuOnceTheCameraStops()
    {
        string output = Run(ClassicGame + Throws(Enumerable.Repeat("Center_10", 9).ToArray()) + "wait 0.5\nkey Escape\nwait 1.5\nkey Escape\nframes 1\nscreen\n");

        // The first Escape, 0.5 s after the last throw, loads no scene during the following 1.5 s;
        // the later Escape loads MainScene.
        Assert.DoesNotContain("scene:", output.Printed("wait 1.5"));
        Assert.Contains("scene: MainScene", output.Printed("key Escape"));
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
    }

    [Fact]
    public void PlayerScriptThrowsWithClampedForcesAndPlaysItsSounds()
    {
        string output = Run(ClassicGame + "swipe 240 100 240 400\nwait 0.1\nshow ball1\nshow Title5\n" + Repeat("frames 1\nshow ball1\n", 20)
            + "collide ball1 Plane\nwait 0.5\n"
            + "swipe 240 100 480 300\nwait 0.1\nshow ball2\nwait 1\nswipe 240 100 240 120 1\nwait 0.1\nshow ball3\n", "--ball Player_Script");

        Assert.Contains("sound: clips3", output.Printed("swipe 240 100 240 400"));
        // A 300 px upward swipe throws at 8.2, and no later frame goes faster than that.
        Assert.Equal(8.2f, output.Shown("ball1")[0].Vector("velocity")[2], 3);
        output.Shown("ball1").NeverOutruns(8.2f);
        Assert.Contains("title_tex8", output.Printed("show Title5"));
        Assert.Contains("sound: clips1", output.Printed("collide ball1 Plane"));
        float[] wide = output.Printed("show ball2").Vector("velocity");
        // A wide swipe gives exactly 2 sideways and 8.2 forward, and a 20 px swipe over 1 s gives
        // 3, so very different swipes land on these fixed values.
        Assert.Equal(new[] { 2f, 8.2f }, new[] { wide[0], wide[2] });
        Assert.Equal(3f, output.Printed("show ball3").Vector("velocity")[2], 3);
    }

    [Fact]
    public void BackgroundFitsTheScreenAndTheCameraRendersDepth()
    {
        string output = Run(ClassicGame + "show BackGround\nshow MainCamera\n");

        // The background is scaled by 1.15 in x and y only.
        Assert.Contains("scale (1.15, 1.15, 1)", output.Printed("show BackGround"));
        Assert.Contains("depth Depth", output.Printed("show MainCamera"));
    }
}
