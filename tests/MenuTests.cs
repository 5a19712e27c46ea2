using Xunit;

public class MenuTests
{
    [Fact]
    public void RewardedVideoPaysFiftyCoinsFromTheMenuAndTheShop()
    {
        Assert.Contains("TotalCoins = 50", Play.Run("click MenuManager.WatchVideo\nwait 0.1"));
        string shop = Play.Run("""
            click MenuManager.BuyPlayer
            click PlayerSelection.WatchVideo
            wait 0.1
            show TotalCoinsText
            """);
        Assert.Contains("[ads] Unity Ads rewardedVideo shown", shop);
        Assert.Contains("text \"50\"", shop);
    }

    [Fact]
    public void ChoosingALevelStoresItAndUnlocksTheNextLevelsFlag()
    {
        string output = Play.Run("click MenuManager.playlevel 7\nshow L7");
        Assert.Contains("L7, active", output);
        Assert.Contains("LevelNumber = 7", output);
        Assert.Contains("level8 = 1", output);
    }
}
