/*
 * Drives the character shop through Play.Run scripts of typed clicks and shows, then reads the
 * printed scene views and preference values. The tests cover arrow navigation between three
 * characters, lock and buy buttons, coin prices, skin selection and the way back to the menu. The
 * second Play.Run argument seeds starting integer preferences such as TotalCoins.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void ArrowsStepThroughTheCharactersWithTheirLockOrSelectState()
    {
        // Buy2 and IfBuy2 are seeded for character 2 only, so it should show a select button while
        // characters 1 and 3 show their lock and buy button.
        string output = Play.Run("""
            click MenuManager.BuyPlayer
            click PlayerSelection.Next1
            show
            click PlayerSelection.Next2
            show
            click PlayerSelection.previous2
            click PlayerSelection.previous1
            show
            """, "int First 1\nint Buy2 1\nint IfBuy2 1");
        // Each show prints a "scene 3 PlayerSelection" heading, so views[0] is the text before the
        // first show, and views[1] to views[3] are the views after Next1, after Next2 and after
        // stepping back twice.
        string[] views = output.Split("scene 3 PlayerSelection");
        Assert.Contains("  ButtonN2, clickable\n  ButtonP1, clickable\n  SelectButton2, clickable\n", views[1]);
        Assert.Contains("Character2\nanimation\n", views[1]);
        Assert.DoesNotContain("Lock", views[1]);
        Assert.DoesNotContain("BuyP", views[1]);
        Assert.Contains("  ButtonP2, clickable\n", views[2]);
        Assert.Contains("  BuyP3, clickable\n  Lock3\n", views[2]);
        Assert.Contains("Character3\n", views[2]);
        Assert.Contains("  ButtonN1, clickable\n", views[3]);
        // Character 1 has no seeded purchase flags, so returning to it shows its lock.
        Assert.Contains("  BuyP1, clickable\n  Lock1\n", views[3]);
        Assert.Contains("Character1\n", views[3]);
        // Seeding Buy3 and IfBuy3 instead unlocks character 3, which now shows select with no
        // lock.
        string third = Play.Run("click MenuManager.BuyPlayer\nclick PlayerSelection.Next1\nclick PlayerSelection.Next2\nshow", "int First 1\nint Buy3 1\nint IfBuy3 1");
        Assert.Contains("  SelectButton3, clickable\n", third);
        Assert.DoesNotContain("Lock", third);
        Assert.DoesNotContain("BuyP", third);
        // Stepping back from character 2 to character 1 plays the p2top1 animation.
        Assert.Contains("Animation: played=\"p2top1\"", Play.Run("click MenuManager.BuyPlayer\nclick PlayerSelection.Next1\nclick PlayerSelection.previous1\nshow animation"));
    }

    [Fact]
    public void BuyingSpendsTheCoinsOrShowsSorry()
    {
        // Starting from 2500 coins, character 3 costs 2000 and leaves 500. Character 2 costs 1000,
        // which is more than 500, so the sorry panel opens and the balance stays 500.
        string output = Play.Run("""
            click MenuManager.BuyPlayer
            click PlayerSelection.BuyPlayer3
            show SuccessPanel
            show SelectButton3
            click PlayerSelection.BuyPlayer2
            show SorryPanel
            """, "int First 1\nint TotalCoins 2500");
        Assert.Contains("SuccessPanel, active", output);
        Assert.Contains("SelectButton3, active", output);
        Assert.Contains("SorryPanel, active", output);
        Assert.Contains("Buy3 = 1\n", output);
        Assert.Contains("IfBuy3 = 1\n", output);
        Assert.Contains("TotalCoins = 500\n", output);
    }

    [Theory]
    [InlineData(1, 499, false)]
    [InlineData(1, 500, true)]
    [InlineData(2, 999, false)]
    [InlineData(2, 1000, true)]
    [InlineData(3, 1999, false)]
    [InlineData(3, 2000, true)]
    public void EachPriceIsPaidFromExactlyItsCoins(int character, int coins, bool bought)
    {
        // Each pair of cases sits one coin below and exactly at the price: 500, 1000 or 2000. An
        // exact balance buys the character and leaves 0.
        string output = Play.Run($"click MenuManager.BuyPlayer\nclick PlayerSelection.BuyPlayer{character}\nshow SuccessPanel", $"int First 1\nint TotalCoins {coins}");
        Assert.Contains(bought ? "SuccessPanel, active" : "SuccessPanel, inactive", output);
        Assert.Contains($"TotalCoins = {(bought ? 0 : coins)}\n", output);
    }

    [Fact]
    public void SelectedCharacterSkinsThePlayer()
    {
        string output = Play.Run("""
            click MenuManager.BuyPlayer
            click PlayerSelection.select3
            click PlayerSelection.select1
            click PlayerSelection.Back
            click MenuManager.playlevel 1
            show Body
            """);
        // The last selection wins, so the body texture is P1 even though character 3 was selected
        // first.
        Assert.Contains("mainTexture=P1}", output);
        Assert.Contains("Buy3 = 1\n", output);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        // Back loads scene 1, the menu.
        Assert.Contains("scene 1 Menu", Play.Run("click MenuManager.BuyPlayer\nclick PlayerSelection.Back\nshow"));
    }
}
