using System.Diagnostics;
using Xunit;

/// <summary>Runs the start (example/) as a player would: a fresh process fed typed commands.</summary>
static class Session
{
    public const string MainMenu = "wait 3\n";
    public const string ClassicGame = MainMenu + "click MainScene_classicbtn\nclick ChooseScene_playbtn\nwait 2\n";
    public const string ChallengeGame = MainMenu + "click MainScene_progressivebtn\nclick ChooseScene_playbtn\nwait 2\n";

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
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("exception:", output);
        Assert.DoesNotContain("no active object", output);
        return output.Replace("\r", "");
    }

    /// <summary>A throw that scores in the hole given, for each hole; 0.5 s later the next ball is there.</summary>
    public static string Throws(params string[] holes)
    {
        return string.Concat(holes.Select(h => "swipe 240 100 240 400\ntrigger ScoreTrigger" + h + " ball1 exit\nwait 0.5\n"));
    }

    /// <summary>Nine throws into the hole given, then the camera's moves until the results show.</summary>
    public static string NineThrows(string hole)
    {
        return Throws(Enumerable.Repeat(hole, 9).ToArray()) + "wait 2.5\n";
    }

    /// <summary>What the last run of the given command printed.</summary>
    public static string Printed(this string output, string command)
    {
        int at = output.LastIndexOf("> " + command + "\n");
        Assert.True(at >= 0, "no command " + command);
        int end = output.IndexOf("\n> ", at + 2);
        return output.Substring(at, (end < 0 ? output.Length : end + 1) - at);
    }

    public static string Today { get { return DateTime.Now.ToString("dd/MM/yy"); } }
}
