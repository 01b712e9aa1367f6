/*
 * Each test scripts one run of the game through Session.Run and checks what it printed against a
 * rule of play: hole scores and the multiplier, how swipes map to ball velocity under both
 * handling settings, which level the chooser's position picks, challenge targets, when
 * interstitial ads come, shop prices and how a declined revive ends. The swipe tests build their
 * script with Swipes, read the shown balls back with BallVelocities and compare them case by case
 * in AssertThrows, so all three rely on exactly one shown ball per case.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Session;

/// <summary>The rules that the game rests on, each through the start.</summary>
public class RuleTests
{
    /// <summary>
    /// Takes the velocity from every output line of an object named "ball" plus digits, in output
    /// order, which is the order in which the script's show commands ran.
    /// </summary>
    static float[][] BallVelocities(string output)
    {
        return output.Split('\n').Where(l => Regex.IsMatch(l, @"^ball\d: ")).Select(l => l.Vector("velocity")).ToArray();
    }

    /// <summary>Each swipe throws the next ball, or no ball when refused; nine balls a game.</summary>
    static string Swipes(string setup, (string swipe, float x, float z)[] cases)
    {
        // The ball that the next swipe throws, counted 1 to 9 within a game.
        int ball = 1;
        string commands = setup;
        foreach (var c in cases)
        {
            // The ball is shown one frame (0.02 s) after the swipe, so its velocity is read right
            // after the throw.
            commands += "swipe " + c.swipe + "\nwait 0.02\nshow ball" + ball + "\nwait 1\n";
            // A z of 0 marks a refused swipe: no ball leaves, so the same ball is shown again for
            // the next case.
            if (c.z == 0) continue;
            // The post-increment compares before adding, so this runs after the ninth thrown ball:
            // it waits out the score board, continues into a new game and counts from ball 1
            // again. With twelve cases and one refused, the tenth and eleventh thrown balls are
            // ball1 and ball2 of the second game.
            if (ball++ == 9) { commands += "wait 3\nclick ScoreBoard_continuebtn\nwait 1.5\n"; ball = 1; }
        }
        return commands;
    }

    /// <summary>
    /// Needs exactly one shown velocity per case and checks only x (index 0) and z (index 2), each
    /// within 0.002; the failure message names the swipe and the value read.
    /// </summary>
    static void AssertThrows((string swipe, float x, float z)[] cases, float[][] velocities)
    {
        Assert.Equal(cases.Length, velocities.Length);
        for (int i = 0; i < cases.Length; i++)
        {
            Assert.True(Math.Abs(cases[i].x - velocities[i][0]) < 0.002f, cases[i].swipe + " x " + velocities[i][0]);
            Assert.True(Math.Abs(cases[i].z - velocities[i][2]) < 0.002f, cases[i].swipe + " z " + velocities[i][2]);
        }
    }

    [Fact]
    public void HolesScoreTheirValuesTimesTheMultiplierOnFourDigits()
    {
        string[] holes = { "Center_20", "Center_10", "Center_guaijiao", "Left_100", "Center_40", "Right_100", "Center_50", "Center_30", "Left_100" };
        // Seed 2 fixes the run's randomness. Each throw's own 0.5 s wait is dropped and replaced
        // by 0.7 s after the shows, the time the gold effect lasts.
        string output = Run("seed 2\n" + ClassicGame + string.Concat(holes.Select(h => Throws(h).Replace("wait 0.5\n", "")
            + ShowScore + "show Title7\nshow JinqiuParticle1(Clone)\nwait 0.7\n")));

        // The first 100 starts hole 4 flashing; hitting it raises the multiplier to 2 with the gold effect, gone
        // 0.7 s later; later flashes raise it to 3 and 4.
        Assert.Equal(new[] { 20, 30, 30, 130, 210, 410, 510, 600, 1000 }, output.Scores());
        // The scores follow as 20+10+0+100 = 130, then 40×2 = 80 gives 210, 100×2 gives 410, 50×2
        // gives 510, 30×3 gives 600 and 100×4 gives 1000. Title7's texture number is the
        // multiplier after each throw, matching those factors.
        Assert.Equal("1,1,1,1,2,2,2,3,4", string.Join(",", output.Shown("Title7").Select(l => Regex.Match(l, @"title_tex(\d+)").Groups[1].Value)));
        // Index 4 is the show right after the fifth throw, the first at multiplier 2; index 5
        // comes 0.7 s later, after the sixth throw.
        Assert.Contains("JinqiuParticle1(Clone): active True", output.PrintedAll("show JinqiuParticle1(Clone)")[4]);
        Assert.Contains("no object", output.PrintedAll("show JinqiuParticle1(Clone)")[5]);
    }

    [Fact]
    public void SwipeForceFallsIntoBallControleNewsBands()
    {
        // Each case pairs a swipe string with its expected x and z velocity; a z of 0 means
        // nothing is thrown. With the last value at 0.1, a fourth value of 400, 250 or 200 gives z
        // 9.1, 8.2 or 7.3, and moving the third value from 240 to 260, 266, 290 or 340 gives x
        // 0.24, 0.44, 0.8775 or 1.7.
        var cases = new (string swipe, float x, float z)[]
        {
            ("240 100 240 110 0.1", 0, 0), ("240 100 240 400 0.1", 0, 9.1f), ("240 100 240 250 0.1", 0, 8.2f), ("240 100 240 200 0.1", 0, 7.3f),
            ("240 100 240 250 0.2", 0, 7.425f), ("240 100 240 200 0.2", 0, 5), ("240 100 260 250 0.1", 0.24f, 8.2f),
            ("240 100 266 250 0.1", 0.44f, 9.3f), ("240 100 290 250 0.1", 0.8775f, 9.3f), ("240 100 340 250 0.1", 1.7f, 9.3f),
            ("240 100 140 250 0.1", -1.7f, 9.3f), ("240 100 290 150 0.2", 0.35f, 5),
        };
        AssertThrows(cases, BallVelocities(Run(Swipes(ClassicGame, cases))));
    }

    [Fact]
    public void TrailVelocityFallsIntoFlickBall2sBands()
    {
        // The same swipe lasting 0.1, 0.14, 0.2, 0.3 and 0.4 gives z 9.3, 8.5, 7.2, 6.034 and 5,
        // while a shorter swipe at 0.4 throws nothing.
        var cases = new (string swipe, float x, float z)[]
        {
            ("240 100 240 250 0.4", 0, 0), ("240 100 240 400 0.1", 0, 9.3f), ("240 100 240 400 0.14", 0, 8.5f), ("240 100 240 400 0.2", 0, 7.2f),
            ("240 100 240 400 0.3", 0, 6.034f), ("240 100 240 400 0.4", 0, 5), ("240 100 400 400 0.2", 1.131f, 9.051f),
            ("240 100 480 600 0.1", 1.5f, 9.4f), ("240 100 0 400 0.2", -1.5f, 9.051f),
        };
        // The settings screen's handling-off button is clicked and Escape returns to the menu
        // before a classic game starts, so these throws run under the other handling setting.
        AssertThrows(cases, BallVelocities(Run(Swipes(MainMenu + "click MainScene_settingbtn\nclick SettingScene_handlingoffbtn\nkey Escape\n"
            + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 2\n", cases))));
    }

    [Fact]
    public void CarouselBandsPickTheLevel()
    {
        // Each position is moved onto Cam_draggable before play. Neighbouring pairs probe the band
        // edges: 149 and 150 pick 3 and 4, and 449 and 450 pick 4 and 5.
        int[] positions = { -800, -750, -450, -150, 149, 150, 750, 800, 449, 450 };
        // Each round plays from the chooser and prints prefs, then pauses and returns to the menu.
        // One frame lets the menu come up, so the next round starts from the menu.
        string output = Run(MainMenu + string.Concat(positions.Select(x => "click MainScene_classicbtn\nmove Cam_draggable " + x
            + " 0 0\nclick ChooseScene_playbtn\nprefs\nwait 1.5\nclick pause_btn\nclick pause_menubtn\nframes 1\n")));

        // At exactly 750 no band matches and the level picked before stays.
        Assert.Equal(new[] { 1, 1, 2, 3, 3, 4, 4, 5, 4, 5 },
            output.PrintedAll("prefs").Select(p => int.Parse(Regex.Match(p, @"  SceneTexture = (\d)").Groups[1].Value)));
    }

    [Fact]
    public void ChallengeTargetsGrowByAHundredUpToFourDigits()
    {
        // One challenge level: nine throws into Left_100, then continue past the congratulation
        // and show every digit mesh of the next target.
        string level = NineThrows("Left_100") + "click Congratulation_continuebtn\nwait 1.1\n"
            + string.Concat(new[] { "GoalThree0", "GoalThree1", "GoalThree2", "GoalFour0", "GoalFour1", "GoalFour2", "GoalFour3" }.Select(g => "show " + g + "\n"))
            + "wait 2.5\n";
        string output = Run(ChallengeGame + Repeat(level, 7));

        // Joins the digit textures of the three-digit meshes as shown after the n-th cleared
        // level, counting from 0.
        string Target(int n) => string.Concat(new[] { "GoalThree0", "GoalThree1", "GoalThree2" }.Select(g => Regex.Match(output.Shown(g)[n], @"tex(\d)").Groups[1].Value));
        // The first six targets shown rise by 100 each; the seventh, 1000, is read from the
        // four-digit meshes.
        Assert.Equal(new[] { "400", "500", "600", "700", "800", "900" }, Enumerable.Range(0, 6).Select(Target));
        Assert.Equal("1000", string.Concat(Enumerable.Range(0, 4).Select(i => Regex.Match(output.Shown("GoalFour" + i)[6], @"tex(\d)").Groups[1].Value)));
    }

    [Fact]
    public void ClassicInterstitialComesOnOddCountsFromThreeToNineteenThenEveryGame()
    {
        string output = Run(ClassicGame + Repeat(Repeat("swipe 240 100 240 400\nwait 0.5\n", 9) + "wait 2.5\nclick ScoreBoard_continuebtn\nwait 1.5\n", 21));

        // Splitting on the continue click leaves each game's output in its own piece; Take(21)
        // drops the piece after the last click.
        string[] games = output.Split("> click ScoreBoard_continuebtn\n").Take(21).ToArray();
        // Game n expects an ad when n is odd from 3 to 19, or above 19. Game 4 has none, while
        // games 19 and 20 have one each.
        Assert.Equal(Enumerable.Range(1, 21).Select(n => n > 19 || (n >= 3 && n % 2 == 1)), games.Select(g => g.Contains("showInterstitialAd")));
    }

    [Fact]
    public void ShopPricesAreTwoHundredTimesTheIndex()
    {
        // Coins traced: seven rewards give 350. Sphere2 is refused, Sphere1 leaves 150, and
        // CylinderBtn1 is refused. One more reward makes 200, which buys CylinderBtn1 and leaves
        // 0. Twelve rewards then give 600, all of it spent on Sphere3.
        string output = Run(Spiral + Repeat(Reward, 7) + Shop("sphere") + Shop("cylinder") + "click Sphere2 OnSphereButtonClick\nshow coinsNumberText\n"
            + "click Sphere1 OnSphereButtonClick\nshow coinsNumberText\nclick CylinderBtn1 OnCylinderButtonClick\nshow coinsNumberText\n" + Reward
            + "click CylinderBtn1 OnCylinderButtonClick\nshow coinsNumberText\n" + Repeat(Reward, 12) + "click Sphere3 OnSphereButtonClick\n"
            + "show coinsNumberText\nprefs\n");

        Assert.Equal(new[] { "350", "150", "150", "0", "0" }, output.Shown("coinsNumberText").Select(l => Regex.Match(l, "text \"(\\d+)\"").Groups[1].Value));
        // The isLocked keys read 1 for each bought item; Sphere2 stays 0 after its refused click.
        Assert.Contains("  isLockedCylinder1 = 1\n", output.Printed("prefs"));
        Assert.Contains("  isLockedSphere1 = 1\n  isLockedSphere2 = 0\n  isLockedSphere3 = 1\n", output.Printed("prefs"));
    }

    [Theory]
    [InlineData("wait 5")]
    [InlineData("click Global OnSuisideClick")]
    [InlineData("key R")]
    public void ReviveEndsInGameOverWhenDeclinedOrTimedOut(string end)
    {
        // Nine throws into Center_guaijiao score 0. The last wait is cut to 1 s, so the end step
        // comes sooner than the 2.5 s that NineThrows allows for the results.
        string output = Run(ChallengeGame + NineThrows("Center_guaijiao").Replace("wait 2.5\n", "wait 1\n") + end + "\nwait 2.5\nscreen\n");

        // All three endings reach the same game-over screen, with score 0 and the all-time high
        // score of 300.
        Assert.Equal("> screen\n  gameoveroffset\n  yourscore_label \"0\"\n  progressive_alltimehighscore_label \"300\"\n"
            + "  Progressive_gameover_highScore\n  GameOver_newgamebtn\n  GameOver_exitbtn\n", output.Printed("screen"));
    }
}
