/*
 * Each test enters the spiral-tower game from the main menu's more-games button and checks its
 * printed output. The tests cover the themed and skinned start screen, the turning tower with its
 * spawned blocks and coins, scoring and game over, the skin shops, sound, rewarded coins, leaving
 * to the menu, the frame counter and the boundary. Tests whose checks depend on spawn times or the
 * random theme start with "seed 1", so each run repeats. Coins come from Reward, 50 each, and are
 * stored in prefs, so purchases and the coins left can be traced in numbers.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Session;

/// <summary>The spiral-tower game.</summary>
public class SpiralTests
{
    /// <summary>
    /// As a command it ends in a newline, so Printed is keyed by Start.Trim(), the command's text
    /// alone.
    /// </summary>
    const string Start = "click Sphere OnStartButtonClick\n";

    /// <summary>
    /// The digit after "Materials" in a shown line names the theme, so the themes of different
    /// objects can be compared.
    /// </summary>
    static string Theme(string line) { return Regex.Match(line, @"Materials(\d)").Groups[1].Value; }

    [Fact]
    public void StartIsReadyWithABouncingBallAThemeAndTheSavedSkinAndCoins()
    {
        // After the first shows, cylinder skin 0 is chosen and helix1 is shown again. Five rewards
        // give 250 coins and Sphere1 is bought; a restart then reloads the scene before the last
        // shows.
        string output = Run("seed 1\n" + Spiral + "show Sphere\nshow cylinder01\nshow helix1\nshow helix301\nshow backGround\n"
            + "show fogImage\nshow gameFogImage\n" + Shop("cylinder") + "click CylinderBtn0 OnCylinderButtonClick\nshow helix1\n"
            + Repeat(Reward, 5) + Shop("sphere") + "click Sphere1 OnSphereButtonClick\nclick UIController OnRestartButtonClick\nframes 1\nshow Sphere\nshow coinsNumberText\n");

        // An upward velocity above 0.5 at start means the ball is bouncing before play.
        Assert.True(output.Shown("Sphere")[0].Vector("velocity")[1] > 0.5f);
        // The seeded theme read from helix1 must be the one on the cylinder texture, helix301 and
        // the background.
        string theme = Theme(output.Shown("helix1")[0]);
        Assert.Contains("cylinderTextures" + theme + " ", output.Printed("show cylinder01"));
        foreach (string part in new[] { "show helix301", "show backGround" }) Assert.Equal(theme, Theme(output.Printed(part)));
        // Both fog images take the background's RGBA colour.
        string colour = Regex.Match(output.Printed("show backGround"), @"RGBA\([^)]*\)").Value;
        Assert.Contains("colour " + colour, output.Printed("show fogImage"));
        Assert.Contains("colour " + colour, output.Printed("show gameFogImage"));
        // Choosing cylinder skin 0 gives helix1 a material number other than the seeded theme's.
        Assert.NotEqual(theme, Theme(output.Shown("helix1")[1]));
        Assert.Contains("scene: Spiral Game", output.Printed("click UIController OnRestartButtonClick"));
        // The banner comes back one frame after the reload.
        Assert.Contains("native: showBannerAd_JALBEVIA True", output.Printed("frames 1"));
        // Sphere1's material and trail survive the restart, and the 250 coins less its 200 leave
        // 50.
        Assert.Contains("materials [sphereMaterials1 ", output.Shown("Sphere")[1]);
        Assert.Contains("trail trailMaterials1 ", output.Shown("Sphere")[1]);
        Assert.Contains("text \"50\"", output.Printed("show coinsNumberText"));
    }

    [Fact]
    public void PlayTurnsTheTowerSpawnsBlocksAndCoinsAndTheBallJumps()
    {
        // Timeline from Start: no block at 0.6 s and one at 0.75 s; no coin at 1.15 s and one at
        // 1.25 s. The boundary then destroys the block, so none is shown at 1.75 s and the next
        // one appears by 2.15 s.
        string output = Run("seed 1\n" + Spiral + Start + "show startPnl\nwait 0.6\nshow Blocks(Clone)\nwait 0.15\nshow Blocks(Clone)\n"
            + "show Spiral\nwait 0.4\nshow Coins(Clone)\nwait 0.1\nshow Coins(Clone)\ntrigger Boundary Blocks(Clone) exit\nwait 0.5\n"
            + "show Blocks(Clone)\nwait 0.4\nshow Blocks(Clone)\nshow Sphere\nkey F\nshow Sphere\n"
            + "trigger Sphere BounceQuad enter\nswipe 240 400 240 400 0.02\nshow Sphere\n");

        // Starting play hides the banner.
        Assert.Contains("native: showBannerAd_JALBEVIA False", output.Printed(Start.Trim()));
        Assert.Contains("active False", output.Printed("show startPnl"));
        // The first block comes after 0.7 s, a coin 0.5 s after it, the next block 1.1 to 1.4 s after the first.
        Assert.Equal(new[] { "no object Blocks(Clone)", "no object Coins(Clone)", "no object Blocks(Clone)" },
            output.Split('\n').Where(l => l.StartsWith("no object")));
        // Only the shows at 0.75 s and 2.15 s found a block.
        Assert.Equal(2, output.Shown("Blocks(Clone)").Length);
        // Blocks and coins are placed under one of cylinder01 to cylinder03.
        Assert.Matches("under cylinder0[123]", output.Shown("Blocks(Clone)")[0]);
        Assert.Matches("under cylinder0[123]", output.Shown("Coins(Clone)")[0]);
        // At 0.75 s the tower is at a height of 0.4 to 0.6 and has turned.
        Assert.InRange(output.Printed("show Spiral").Vector("at")[1], 0.4f, 0.6f);
        Assert.Contains("turned", output.Printed("show Spiral"));
        // Vertical velocities from three shows: before key F, after it (2.7 to 2.8 higher), and
        // after the bounce trigger and swipe, which leave 2.5 to 3 with force (-0.5, 0.25, 0).
        float[] jumps = output.Shown("Sphere").Select(l => l.Vector("velocity")[1]).ToArray();
        Assert.InRange(jumps[1] - jumps[0], 2.7f, 2.8f);
        Assert.InRange(jumps[2], 2.5f, 3f);
        Assert.Contains("force (-0.5, 0.25, 0)", output.Shown("Sphere")[2]);
    }

    [Fact]
    public void GapsScoreCoinsCountAndABlockEndsTheGame()
    {
        // Two gaps, one coin, then a block; waits of 1.1 s and 0.4 s follow to time the banner.
        string output = Run("seed 1\n" + Spiral + Start + "wait 1.3\ntrigger Sphere ScoreGameObject enter\ntrigger Sphere ScoreGameObject enter\n"
            + "trigger Sphere Coins(Clone) enter\nshow currentNewScoreText\nshow coinsNumberText\nshow Coins(Clone)\n"
            + "trigger Sphere Blocks(Clone) enter\nshow bestScoreText\nshow gameOverImage\nshow SphereExplosion(Clone)\nshow Sphere\n"
            + "wait 1.1\nwait 0.4\nprefs\n");

        // Each gap plays its sound right after its command: audioClips2 for the first, audioClips3
        // for the second.
        Assert.Contains("> trigger Sphere ScoreGameObject enter\nsound: audioClips2\n> trigger Sphere ScoreGameObject enter\nsound: audioClips3\n", output);
        Assert.Contains("text \"2\"", output.Printed("show currentNewScoreText"));
        Assert.Contains("text \"1\"", output.Printed("show coinsNumberText"));
        Assert.Contains("no object Coins(Clone)", output.Printed("show Coins(Clone)"));
        // The score of 2 is written as the best, and the game-over image fires NewBestScore and
        // then GameOver.
        Assert.Contains("text \"BEST  2\"", output.Printed("show bestScoreText"));
        Assert.Contains("triggers [NewBestScore, GameOver]", output.Printed("show gameOverImage"));
        // The block hit leaves an active explosion and deactivates the ball.
        Assert.Contains("SphereExplosion(Clone): active True", output.Printed("show SphereExplosion(Clone)"));
        Assert.Contains("Sphere: active False", output.Printed("show Sphere"));
        // The banner is not back 1.1 s after the hit but is by 1.5 s.
        Assert.DoesNotContain("showBannerAd", output.Printed("wait 1.1"));
        Assert.Contains("native: showBannerAd_JALBEVIA True", output.Printed("wait 0.4"));
        // The best score, the coins and one death are stored.
        Assert.Contains("  BestScore = 2\n  CoinsNumber = 1\n", output.Printed("prefs"));
        Assert.Contains("  DeathCount = 1\n", output.Printed("prefs"));
    }

    [Fact]
    public void ShopPanelsOpenAndCloseAndSkinsAreBoughtOrSelected()
    {
        // Four rewards give 200 coins, all spent on Sphere1; Sphere2 is then refused for want of
        // coins, and Sphere0 is selected. After Escape the sphere panel is moved out, and the
        // cylinder shop is opened and closed with its back button.
        string output = Run(Spiral + Repeat(Reward, 4) + Shop("sphere") + "show Sphere1\n"
            + "click Sphere1 OnSphereButtonClick\nshow coinsNumberText\nshow sphereLock1\nshow sphereSelected1\nshow Sphere\n"
            + "click Sphere2 OnSphereButtonClick\nshow sphereLock2\nclick Sphere0 OnSphereButtonClick\nshow sphereSelected0\nshow Sphere\n"
            + "key Escape\nwait 1\nshow sphereSelectionImage\nmove sphereSelectionImage 0 2000 0\n"
            + Shop("cylinder") + "click UIController OnCylinderBackClick\nwait 1\n"
            + "show cylinderSelectionImage\nprefs\n");

        // Printed is keyed by the command that Shop builds, "click UIController SelectSphere".
        Assert.Contains("native: showBannerAd_JALBEVIA False", output.Printed("click UIController SelectSphere"));
        Assert.Contains("in view", output.Printed("show Sphere1"));
        // A purchase plays audioClips10 and then audioClips1; the refused click plays no
        // audioClips1, and Sphere2 stays locked.
        Assert.Contains("sound: audioClips10\nsound: audioClips1\n", output.Printed("click Sphere1 OnSphereButtonClick"));
        Assert.Contains("text \"0\"", output.Printed("show coinsNumberText"));
        Assert.Contains("active False", output.Printed("show sphereLock1"));
        Assert.Contains("active True", output.Printed("show sphereSelected1"));
        Assert.Contains("materials [sphereMaterials1 ", output.Shown("Sphere")[0]);
        Assert.DoesNotContain("sound: audioClips1\n", output.Printed("click Sphere2 OnSphereButtonClick"));
        Assert.Contains("active True", output.Printed("show sphereLock2"));
        Assert.Contains("active True", output.Printed("show sphereSelected0"));
        Assert.Contains("materials [sphereMaterials0 ", output.Shown("Sphere")[1]);
        // Leaving the shop brings the banner back. One second after each panel closes, it is
        // inactive, with its open and back triggers fired.
        Assert.Contains("native: showBannerAd_JALBEVIA True", output.Printed("key Escape"));
        Assert.Contains("active False", output.Printed("show sphereSelectionImage"));
        Assert.Contains("triggers [SphereSelection, SphereSelectionBack]", output.Printed("show sphereSelectionImage"));
        Assert.Contains("active False", output.Printed("show cylinderSelectionImage"));
        Assert.Contains("triggers [CylinderSelection, CylinderSelectionBack]", output.Printed("show cylinderSelectionImage"));
        // Prefs hold 0 coins, Sphere1 bought and Sphere2 not, and skin 0 selected.
        Assert.Contains("  CoinsNumber = 0\n", output.Printed("prefs"));
        Assert.Contains("  isLockedSphere1 = 1\n  isLockedSphere2 = 0\n", output.Printed("prefs"));
        Assert.Contains("  SelectedSphereIndex = 0\n  SphereMatIndex = 0\n", output.Printed("prefs"));
    }

    [Fact]
    public void SoundButtonFlipsFromAFreshInstall()
    {
        string output = Run(Spiral + "show soundButton\nclick UIController OnSoundButtonClick\nshow soundButton\nshow AudioManager\nprefs\n"
            + "click UIController OnSoundButtonClick\nshow soundButton\nshow AudioManager\n");

        Assert.Equal(new[] { "sound_on", "sound_off", "sound_on" }, output.Shown("soundButton").Select(l => Regex.Match(l, @"sprite (\w+)").Groups[1].Value));
        // "muted" appears twice in the AudioManager line while sound is off, and not at all once
        // it is on again.
        Assert.Equal(new[] { 2, 0 }, output.Shown("AudioManager").Select(l => Regex.Matches(l, "muted").Count));
        // The off state is stored under RollerBall_sound.
        Assert.Contains("  RollerBall_sound = off\n", output.Printed("prefs"));
    }

    [Fact]
    public void WatchedVideoAddsFiftyCoins()
    {
        string output = Run(Spiral + "click UIController OnSeeVideoClick\nwait 1\nshow coinsNumberText\nreward\nprefs\nshow coinsNumberText\n");

        // The click calls the native rewarded-video ad. Coins stay 0 through the wait and rise by
        // 50 only once reward comes, and that value is stored.
        Assert.Contains("native: showRewardedVideoAd_JALBEVIA", output.Printed("click UIController OnSeeVideoClick"));
        Assert.Equal(new[] { "\"0\"", "\"50\"" }, output.Shown("coinsNumberText").Select(l => l.Split("text ")[1]));
        Assert.Contains("  CoinsNumber = 50\n", output.Printed("prefs"));
    }

    [Fact]
    public void EscapeRestartAndRollerBallButtonsLeadOut()
    {
        string output = Run(Spiral + "key Escape\nframes 1\nscreen\nclick MainScene_moregamebtn\nframes 1\n" + Start + "key Escape\n"
            + "click UIController OnRestartButtonClick\nclick UIController GoToRollerBall\n");

        // After the first three scene changes, these five follow in order: Escape goes to
        // MainScene, the more-games button, Escape during play and restart each load Spiral Game,
        // and GoToRollerBall goes back to MainScene.
        Assert.Equal(new[] { "MainScene", "Spiral Game", "Spiral Game", "Spiral Game", "MainScene" },
            output.Split('\n').Where(l => l.StartsWith("scene: ")).Skip(3).Select(l => l.Substring(7)));
        // One frame after Escape, the screen lists exactly the main menu.
        Assert.Equal("> screen\n" + Menu, output.Printed("screen"));
    }

    [Fact]
    public void FpsCounterShowsTheFrameRateEverySevenTenths()
    {
        string output = Run(Spiral + "wait 0.6\nshow fpsCounterTxt\nwait 0.1\nshow fpsCounterTxt\n");

        // The counter is empty at 0.6 s and shows 50.0 at 0.7 s, which is one frame per 0.02 s.
        Assert.Equal(new[] { "\"\"", "\"FPS: 50.0\"" }, output.Shown("fpsCounterTxt").Select(l => l.Split("text ")[1]));
    }

    [Fact]
    public void BoundaryDestroysOnlyBlocksAndCoins()
    {
        // The block, coin and ball each leave Boundary, but only the block and coin are destroyed.
        string output = Run("seed 1\n" + Spiral + Start + "wait 1.3\ntrigger Boundary Blocks(Clone) exit\ntrigger Boundary Coins(Clone) exit\n"
            + "trigger Boundary Sphere exit\nshow Blocks(Clone)\nshow Coins(Clone)\nshow Sphere\n");

        Assert.Contains("no object Blocks(Clone)", output.Printed("show Blocks(Clone)"));
        Assert.Contains("no object Coins(Clone)", output.Printed("show Coins(Clone)"));
        Assert.Contains("Sphere: active True", output.Printed("show Sphere"));
    }
}
