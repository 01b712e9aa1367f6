/*
 * Drives whole scripted sessions through Session.Run and checks what the roller ball and the
 * spiral game share: debug keys that reset saved progress, and calls to the Android activity,
 * which appear as "native:" lines in the output. Each test builds one command script, runs it and
 * asserts on the text it prints.
 */
using Xunit;
using static Session;

/// <summary>What both games share: the reset keys and the native bridge.</summary>
public class BothTests
{
    [Fact]
    public void ResetKeysWipeRelockAndLog()
    {
        string output = Run(MainMenu + "key T\nclick MainScene_classicbtn\nmove Cam_draggable -200 0 0\nclick ChooseScene_playbtn\nwait 1.5\n"
            + "click pause_btn\nclick pause_menubtn\nframes 1\nkey T\nclick MainScene_moregamebtn\nframes 2\n" + Repeat(Reward, 4)
            + Shop("cylinder") + "click CylinderBtn1 OnCylinderButtonClick\n" + Repeat(Reward, 4) + Shop("sphere")
            + "click Sphere1 OnSphereButtonClick\nprefs\nkey B\nkey A\nprefs\nkey M\nprefs\n" + Reward + "key C\nprefs\n" + Reward + "key R\nprefs\n");

        // Key T logs 0 on a fresh start and 2 once level 2 has been picked with the -200 drag.
        Assert.Contains("> key T\n0\n", output);
        Assert.Contains("> key T\n2\n", output);
        string[] prefs = output.PrintedAll("prefs");
        Assert.Contains("  CylinderTexIndex = 1\n", prefs[0]);
        Assert.Contains("  isLockedCylinder1 = 1\n", prefs[0]);
        Assert.Contains("  isLockedSphere1 = 1\n", prefs[0]);
        // After B and A, the unlock and texture prefs read 0 instead of disappearing.
        Assert.Contains("  CylinderTexIndex = 0\n", prefs[1]);
        Assert.Contains("  isLockedCylinder1 = 0\n", prefs[1]);
        Assert.Contains("  isLockedSphere1 = 0\n", prefs[1]);
        // The three prints after M, C and R list no prefs at all, even with a reward earned just
        // before C and R.
        Assert.Equal(new[] { "> prefs\n", "> prefs\n", "> prefs\n" }, prefs.Skip(2));
    }

    [Fact]
    public void NativeBridgeReachesTheActivityByMethodName()
    {
        string output = Run(MainMenu + "key Escape\nkey Escape\nclick MainScene_moregamebtn\nframes 2\nclick UIController OnSeeVideoClick\n"
            + Repeat("click Sphere OnStartButtonClick\nwait 1\ntrigger Sphere Blocks(Clone) enter\nwait 1.5\nclick UIController OnRestartButtonClick\nframes 1\n", 3));

        Assert.Contains("native: postMessage_JALBEVIA Button {\"event_type\":\"buttton\",\"target_name\":\"rolling\",\"target_type\":\"0\","
            + "\"target_suoshu\":\"mianView\"}\n", output);
        Assert.Contains("native: showBannerAd_JALBEVIA True\n", output);
        Assert.Contains("native: showRectAd_JALBEVIA True\n", output);
        Assert.Contains("native: showRewardedVideoAd_JALBEVIA\n", output);
        string[] deaths = output.Split("> click UIController OnRestartButtonClick\n");
        // Split on the restart click, the third segment runs from the second restart to the third,
        // so the interstitial comes only with the third death. Take(3) drops the text after the
        // last click.
        Assert.Equal(new[] { false, false, true }, deaths.Take(3).Select(d => d.Contains("native: showInterstitialAd_JALBEVIA\n")));
    }
}
