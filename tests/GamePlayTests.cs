using Xunit;

public class GamePlayTests
{
    [Fact]
    public void LevelSetUpPlacesThePlayerAndShowsTheLevel()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 3
            show GamePlay
            show Player
            show L3
            show DiscriptionText
            """);
        Assert.Contains("Timer=100 ", output);
        Assert.Contains("TotalCash=60 ", output);
        Assert.Contains("story=\"Spider, a house/building is in fire", output);
        Assert.Contains("Player, active, tag Player, at (180.00, 10.00, 0.00)", output);
        Assert.Contains("L3, active", output);
    }

    [Fact]
    public void TextureButtonsPutTheirSkinOnThePlayer()
    {
        string output = Play.Run("""
            click MenuManager.playlevel 1
            click PlayerTexture.P1Texture1
            show Body
            click PlayerTexture.P2Texture2
            show Body
            click PlayerTexture.P3Texture3
            show Body
            """);
        Assert.Contains("mainTexture=P1}", output);
        Assert.Contains("mainTexture=P2}", output);
        Assert.Contains("mainTexture=P3}", output);
    }
}
