/*
 * Checks the main menu through Play.Run: the prefs a first run writes, the panel buttons and their
 * ads, level choice, links, the rewarded-video payout, analytics, the shop scene, the volume
 * sliders and the ad test buttons. Lasting effects are read from the prefs dump that Play.Run
 * appends, or carried into a second run with Play.Saved.
 */
using System.Linq;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// An empty prefs file yields the starting values, listed in ordinal key order. With First 1
    /// and TotalCoins 700 given, the menu shows 700 and LevelNumber 4 is kept.
    /// </summary>
    [Fact]
    public void FirstRunStoresTheStartingValuesAndLaterRunsKeepTheirs()
    {
        string first = Play.Run("");
        Assert.Contains("LevelNumber = 1\nRateUs = 0\nSound = 1\nToatalUnlockLevels = 1\nTotalCash = 0\nTotalCoins = 0\n", first);
        string later = Play.Run("show CoinsText", "int First 1\nint TotalCoins 700\nint LevelNumber 4");
        Assert.Contains("CoinsText, active, tag Untagged, at (0.00, 0.00, 0.00), facing (0.00, 0.00, 1.00), text \"700\"", later);
        Assert.Contains("LevelNumber = 4", later);
    }

    /// <summary>
    /// Quitting ends the output at once: the saved line follows the quit line directly, so the
    /// prefs dump that Play.Run sends after the commands prints nothing.
    /// </summary>
    [Fact]
    public void PanelsSwitchWithTheirAdsAndYesQuits()
    {
        string output = Play.Run("""
            click MenuManager.play
            show LevelPnl
            click MenuManager.setting
            show settingPnl
            click MenuManager.Back
            click MenuManager.Exit
            show EscapePnl
            click MenuManager.No
            show MenuPnl
            click MenuManager.yes
            show
            """);
        Assert.Contains("LevelPnl, active", output);
        Assert.Contains("settingPnl, active", output);
        Assert.Contains("EscapePnl, active", output);
        Assert.Contains("MenuPnl, active", output);
        Assert.Equal(new[] { "[ads] AdMob interstitial shown", "[ads] AdMob interstitial shown", "[ads] Unity Ads video shown", "[ads] Heyzap video shown" }, Play.Ads(output));
        Assert.Contains("[app] quit\nsaved:", output);
    }

    /// <summary>
    /// Choosing level 7 stores it as LevelNumber but writes no level8 key.
    /// </summary>
    [Fact]
    public void ChoosingALevelShowsAdsAndStoresItButUnlocksNothingYet()
    {
        string output = Play.Run("click MenuManager.playlevel 7\nshow L7");
        Assert.Equal(new[] { "[ads] AdMob interstitial shown", "[ads] AdMob interstitial shown" }, Play.Ads(output));
        Assert.Contains("L7, active", output);
        Assert.Contains("LevelNumber = 7", output);
        Assert.DoesNotContain("level8", output);
    }

    [Fact]
    public void LinksOpenTheirUrls()
    {
        string output = Play.Run("click MenuManager.rate\nclick MenuManager.more\nclick MenuManager.Privacy");
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game\n[url] https://play.google.com/store/apps/developer?id=Example+Developer\n[url] https://privacy.example/policy\n", output);
    }

    /// <summary>
    /// The video button is clickable, then not clickable after the two quick clicks and the
    /// 5.1-second wait, and clickable again 5.1 seconds later. TotalCoins reaches 100, twice 50, so
    /// one of the three menu WatchVideo clicks pays nothing. In the shop, a single WatchVideo
    /// brings the coin text from 0 to 50.
    /// </summary>
    [Fact]
    public void RewardedVideoPaysFiftyCoinsOnceWhileAnAdIsReadyAndAgainOnceTheNextHasLoaded()
    {
        string menu = Play.Run("""
            show VideoButton
            click MenuManager.WatchVideo
            click MenuManager.WatchVideo
            wait 5.1
            click MenuManager.Exit
            click MenuManager.No
            show VideoButton
            wait 5.1
            show VideoButton
            click MenuManager.WatchVideo
            wait 0.1
            """);
        Assert.Equal(new[] { "clickable", "not clickable", "clickable" }, Play.Lines(menu, "VideoButton").Select(l => l.Split(", ").Last()));
        Assert.Equal(new[] { "[ads] Unity Ads rewardedVideo shown", "[ads] Unity Ads video shown", "[ads] Heyzap video shown", "[ads] Unity Ads rewardedVideo shown" }, Play.Ads(menu));
        Assert.Contains("TotalCoins = 100\n", menu);
        string shop = Play.Run("click MenuManager.BuyPlayer\nclick PlayerSelection.WatchVideo\nwait 0.1\nshow TotalCoinsText");
        Assert.Contains("[ads] Unity Ads rewardedVideo shown", shop);
        Assert.Contains("text \"50\"", shop);
    }

    [Fact]
    public void PlayButtonLogsSelectContent()
    {
        Assert.Contains("[analytics] select_content content_type=User Start Playing Game item_id=Play Button Clicked\n", Play.Run("click MenuManager.PlayButtonEvent"));
    }

    [Fact]
    public void ShopOpensFromTheMenu()
    {
        Assert.Contains("scene 3 PlayerSelection", Play.Run("click MenuManager.BuyPlayer\nshow"));
    }

    /// <summary>
    /// The music slider's value becomes the music source's volume. A second run started from the
    /// saved file sets both sliders back to 0.3 and 0.6.
    /// </summary>
    [Fact]
    public void VolumesFollowTheSlidersAndComeBackNextRun()
    {
        string first = Play.Run("click MenuManager.setting\nclick MusicSlider.set_value 0.3\nclick soundSlider.set_value 0.6\nshow VolumeControl");
        Assert.Contains("AudioSource: clip=Music volume=0.3", first);
        string next = Play.Run("click MenuManager.setting\nshow settingPnl", Play.Saved(first));
        Assert.Contains("MusicSlider, value 0.3", next);
        Assert.Contains("soundSlider, value 0.6", next);
    }

    /// <summary>
    /// Each test button shows exactly one ad, in click order.
    /// </summary>
    [Fact]
    public void AdTestButtonsShowEachNetwork()
    {
        string output = Play.Run("""
            click AdsTest.AdmobInt
            click AdsTest.Unity
            click AdsTest.Heyzap
            click AdsTest.ChartboostInt
            click AdsTest.ChartboostVideo
            """);
        Assert.Equal(new[] { "[ads] AdMob interstitial shown", "[ads] Unity Ads video shown", "[ads] Heyzap video shown", "[ads] Chartboost interstitial shown at Default", "[ads] Chartboost rewarded video shown at Default" }, Play.Ads(output));
    }
}
