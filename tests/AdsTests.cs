/*
 * Drives the host through Play.Run with clicks on each ad-calling method and checks, in order,
 * which ad line each call prints and what AdsTime the prefs then hold. Calls repeats a click
 * followed by a prefs dump, so its result interleaves ad lines with AdsTime lines. Because
 * Play.Run appends one more dump, a final AdsTime line follows the last call. A run whose prefs
 * set RemoveAds must print no ad line at all.
 */
using System.Linq;
using Xunit;

public class AdsTests
{
    /// <summary>The ads shown and the stored AdsTime after each call, and once more at the end.</summary>
    static string[] Calls(string method, int times) =>
        Play.Lines(Play.Run(string.Concat(Enumerable.Repeat($"click AdsManager.{method}\nprefs\n", times))), "[ads]", "AdsTime");

    /// <summary>
    /// Play.Ads would drop the bottom banner line that ShowBanner prints, so the lines are split by
    /// hand, and Skip(1) removes only the banner shown at start.
    /// </summary>
    [Fact]
    public void BannerHidesAndShowsAgain()
    {
        string output = Play.Run("click AdsManager.HideBanner\nclick AdsManager.ShowBanner");
        Assert.Equal(new[] { "[ads] AdMob banner hidden", "[ads] AdMob banner shown at Bottom" }, output.Split('\n').Where(l => l.StartsWith("[ads]")).Skip(1));
    }

    /// <summary>
    /// Neither method prints an AdsTime line, so these calls leave that key unset.
    /// </summary>
    [Fact]
    public void PauseAndExitAdsTryTheNetworksInTheirOrder()
    {
        Assert.Equal(new[] { "[ads] Unity Ads video shown", "[ads] Heyzap video shown", "[ads] Chartboost rewarded video shown at Default", "[ads] Chartboost interstitial shown at Default", "[ads] AdMob interstitial shown", "[ads] AdMob interstitial shown" },
            Calls("PauseAndExitNoFnWithChartBosst", 6));
        Assert.Equal(new[] { "[ads] Unity Ads video shown", "[ads] Heyzap video shown", "[ads] AdMob interstitial shown", "[ads] AdMob interstitial shown" },
            Calls("PauseAndExitNoButtonFnWithoutChartboost", 4));
    }

    /// <summary>
    /// No AdsTime line appears after the first two calls, so the key is absent until the third
    /// call. From then on each dump, the closing one included, reads 1.
    /// </summary>
    [Fact]
    public void LevelFailedAdsMoveAdsTimeOnlyWhenTheirFirstChoicesLack()
    {
        Assert.Equal(new[]
        {
            "[ads] Unity Ads video shown", "[ads] Heyzap video shown",
            "[ads] AdMob interstitial shown", "AdsTime = 1",
            "[ads] AdMob interstitial shown", "AdsTime = 1",
            "[ads] AdMob interstitial shown", "AdsTime = 1", "AdsTime = 1",
        }, Calls("LevelFailedAndClearAdsWithOutChartBoost", 5));
    }

    [Fact]
    public void LevelCompleteAdsAdvanceOnceUnityAndHeyzapLack()
    {
        Assert.Equal(new[]
        {
            "[ads] Unity Ads video shown", "[ads] Heyzap video shown",
            "[ads] Chartboost rewarded video shown at Default", "AdsTime = 1",
            "[ads] AdMob interstitial shown", "AdsTime = 1",
            "[ads] AdMob interstitial shown", "AdsTime = 1", "AdsTime = 1",
        }, Calls("LevelCompleteAndFailedAdWithChartBoost", 5));
    }

    /// <summary>
    /// Every ad entry point is clicked with RemoveAds stored, and DoesNotContain on the whole
    /// output also rules out the banner at start.
    /// </summary>
    [Fact]
    public void RemovedAdsHideTheButtonAndNoAdShows()
    {
        string shows = string.Concat(new[]
        {
            "AdsTest.AdmobInt", "AdsTest.Unity", "AdsTest.Heyzap", "AdsTest.ChartboostInt", "AdsTest.ChartboostVideo",
            "AdsManager.ShowRewardedVideoAdmob", "AdsManager.ShowBanner", "AdsManager.HideBanner", "AdsManager.PauseAndExitNoFnWithChartBosst",
            "AdsManager.PauseAndExitNoButtonFnWithoutChartboost", "AdsManager.LevelFailedAndClearAdsWithOutChartBoost",
            "AdsManager.LevelCompleteAndFailedAdWithChartBoost", "MenuManager.WatchVideo", "MenuManager.setting",
        }.Select(c => $"click {c}\n"));
        string output = Play.Run(shows + "show RemoveAdButton", "int First 1\nint RemoveAds 1");
        Assert.DoesNotContain("[ads]", output);
        Assert.DoesNotContain("[error]", output);
        Assert.Contains("RemoveAdButton, inactive", output);
    }
}
