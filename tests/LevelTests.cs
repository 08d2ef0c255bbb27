using TMPro;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void CountdownShowsThreeTwoOneGoThenThePlayer()
    {
        Play.Load(1);
        GameObject counter = Play.Find("Counter");
        foreach (string shown in new[] { "3..", "2..", "1..", "GO!" })
        {
            Host.Run(0.5f);
            Assert.Equal(shown, counter.GetComponent<TextMeshProUGUI>().text);
            Assert.Null(Play.Find("Player"));
            Host.Run(0.52f);
        }
        Host.Run(0.6f);
        Assert.NotNull(Play.Find("Player"));
        Assert.Null(Play.Find("Countdown"));
    }
}
