using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Runs the start (example/) as a player would: a fresh process fed typed commands.</summary>
static class Session
{
    public const string MainMenu = "wait 3\n";
    public const string Menu = "  MainScene_bg\n  MainScene_title\n  MainScene_classicbtn\n  MainScene_progressivebtn\n"
        + "  MainScene_settingbtn\n  MainScene_paimingbtn\n  MainScene_ratebtn\n  MainScene_moregamebtn\n";
    public const string ClassicGame = MainMenu + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 2\n";
    /// <summary>The challenge's target flies in before play starts.</summary>
    public const string ChallengeGame = MainMenu + "click MainScene_progressivebtn\nclick ChooseScene_playbtn\nwait 3.6\n";
    public const string Spiral = MainMenu + "click MainScene_moregamebtn\nframes 2\n";
    public const string Reward = "click UIController OnSeeVideoClick\nreward\n";

    public static string Run(string commands, string args = "")
    {
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" " + args)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(commands + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd().Replace("\r", "");
        process.WaitForExit();
        Assert.DoesNotContain("exception:", output);
        Assert.DoesNotContain("no active object", output);
        Assert.DoesNotContain("out of view:", output);
        Assert.DoesNotContain("has no receiver", output);
        Assert.DoesNotContain("bad command", output);
        return output;
    }

    /// <summary>A throw that scores in each hole given; 0.5 s later the next ball is there.</summary>
    public static string Throws(params string[] holes)
    {
        return string.Concat(holes.Select(h => "swipe 240 100 240 400\ntrigger ScoreTrigger" + h + " ball1 exit\nwait 0.5\n"));
    }

    /// <summary>Nine throws into the hole given, then the camera's moves until the results show.</summary>
    public static string NineThrows(string hole) { return Throws(Enumerable.Repeat(hole, 9).ToArray()) + "wait 2.5\n"; }

    /// <summary>Opens the sphere or cylinder shop; the clip that slides it into view moves nothing here.</summary>
    public static string Shop(string shop)
    {
        return "click UIController Select" + char.ToUpper(shop[0]) + shop.Substring(1) + "\nmove " + shop + "SelectionImage 0 0 0\n";
    }

    public static string Repeat(string commands, int times) { return string.Concat(Enumerable.Repeat(commands, times)); }

    /// <summary>What each run of the given command printed, in order.</summary>
    public static string[] PrintedAll(this string output, string command)
    {
        string[] runs = output.Split("> " + command + "\n").Skip(1).Select(r => "> " + command + "\n" + Regex.Match(r, @"^(?:(?!> ).*\n)*").Value).ToArray();
        Assert.True(runs.Length > 0, "no command " + command);
        return runs;
    }

    /// <summary>What the last run of the given command printed.</summary>
    public static string Printed(this string output, string command) { return output.PrintedAll(command).Last(); }

    /// <summary>Every line that `show NAME` printed, in order.</summary>
    public static string[] Shown(this string output, string name)
    {
        return output.Split('\n').Where(l => l.StartsWith(name + ": ")).ToArray();
    }

    /// <summary>The vector after the label in a line of `show`.</summary>
    public static float[] Vector(this string line, string label)
    {
        Match m = Regex.Match(line, label + @" \(([-\d.E]+), ([-\d.E]+), ([-\d.E]+)\)");
        Assert.True(m.Success, label + " in " + line);
        return new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>A ball shown frame by frame goes forward, in each frame (0.02 s) no farther than the speed given takes it.</summary>
    public static void NeverOutruns(this IEnumerable<string> shown, float speed)
    {
        float[] z = shown.Select(l => l.Vector("at")[2]).ToArray();
        Assert.All(z.Zip(z.Skip(1), (a, b) => b - a), step => Assert.InRange(step, 0, speed * 0.02f + 0.001f));
    }

    /// <summary>The scores that the four digit meshes showed, one for each `show Title0` … `Title3`.</summary>
    public static int[] Scores(this string output)
    {
        string[][] shown = Enumerable.Range(0, 4).Select(i => output.Shown("Title" + i)).ToArray();
        return Enumerable.Range(0, shown[0].Length)
            .Select(n => int.Parse(string.Concat(shown.Select(s => Regex.Match(s[n], @"title_tex(\d+)").Groups[1].Value)))).ToArray();
    }

    public const string ShowScore = "show Title0\nshow Title1\nshow Title2\nshow Title3\n";

    public static string Today { get { return DateTime.Now.ToString("dd/MM/yy"); } }
}
