using Xunit;

public class MenuTests
{
    [Fact]
    public void LeaderboardShowsTheSavedScoresHighestFirstAndEscapeClosesIt()
    {
        string output = Session.Run(Session.ClassicGame + Session.NineThrows("Center_10") + "click ScoreBoard_continuebtn\nwait 1.5\n"
            + Session.NineThrows("Center_20") + "click ScoreBoard_backtomenubtn\nframes 2\nclick MainScene_paimingbtn\nscreen\nkey Escape\nshow Paiming_backbtn\n");

        Assert.Contains("Show Leaderboard", output.Printed("click MainScene_paimingbtn"));
        Assert.Contains("\"target_name\":\"Leaderboard\"", output.Printed("click MainScene_paimingbtn"));
        Assert.Contains("score_label0 \"180\"\n  date_label0 \"" + Session.Today + "\"\n  score_label1 \"90\"\n  date_label1 \""
            + Session.Today + "\"\n  score_label2 \"\"", output.Printed("screen"));
        Assert.Contains("  Paiming_backbtn\n", output.Printed("screen"));
        Assert.Contains("out of view", output.Printed("show Paiming_backbtn"));
    }
}
