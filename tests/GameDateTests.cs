/*
 * Checks GameDate's score history against PlayerPrefs. Tests run one at a time because PlayerPrefs
 * and GameDate's list are static.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameDateTests
{
    [Fact]
    public void HistoryKeepsTheEightHighestFirstAndReadsThemBack()
    {
        PlayerPrefs.DeleteAll();
        GameDate.readHistoryScore();
        foreach (int score in new[] { 40, 300, 10, 120, 90, 500, 70, 60, 20, 250 })
            GameDate.saveHistoryScore(score, "13/12/26");

        // Ten scores go in and 20 and 10 fall out, leaving the eight highest in falling order,
        // each written as score,date;.
        Assert.Equal("500,13/12/26;300,13/12/26;250,13/12/26;120,13/12/26;90,13/12/26;70,13/12/26;60,13/12/26;40,13/12/26;",
            PlayerPrefs.GetString("RollerBall_scoreHistroy"));
        GameDate.scoreHistroy.Clear();
        GameDate.readHistoryScore();
        Assert.Equal(new[] { 500, 300, 250, 120, 90, 70, 60, 40 }, GameDate.scoreHistroy.Select(p => p.Score));
        Assert.All(GameDate.scoreHistroy, p => Assert.Equal("13/12/26", p.Date));
    }
}
