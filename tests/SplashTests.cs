/*
 * Checks start-up side effects through printed console lines: ad calls from the ads manager,
 * analytics events, Facebook activation, and the game pausing while Facebook's screen covers it.
 * Launch loads scene 0 once, inside the test process, so its printed output can be inspected
 * directly.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void AdsStartUpLoadsEveryNetworkAndTheMenu()
    {
        string output = Play.Run("""
            show
            click AdsManager.ShowRewardedVideoAdmob
            click AdsManager.ShowRewardedVideoAdmob
            click AdsManager.ShowChartboostInterstitial
            click AdsManager.ShowChartboostInterstitial
            wait 1
            click AdsManager.ShowChartboostInterstitial
            """);
        Assert.Contains("[ads] AdMob banner shown at Bottom", output);
        Assert.Contains("scene 1 Menu", output);
        Assert.Contains("\nAdsManager\n", output);
        // Three interstitial clicks, with a one-second wait before the third, produce only two
        // Chartboost lines.
        Assert.Equal(new[] { "[ads] AdMob rewarded video shown", "[ads] AdMob rewarded video shown", "[ads] Chartboost interstitial shown at Default", "[ads] Chartboost interstitial shown at Default" }, Play.Ads(output));
    }

    // Facebook's screens and the select-content event have no caller that a typed command
    // reaches: these parts load the splash in this process.
    static readonly string Launch = Printed(() =>
    {
        // Preferences go to a fresh empty temporary file, so this launch starts with no saved
        // values.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Scenes.Register();
        Engine.LoadScene(0);
    });

    static string Printed(Action action)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        // Console output is captured for the action and restored in finally, even if the action
        // throws.
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    [Fact]
    public void LaunchLogsProgressAndAppOpenAndOffersSelectContent()
    {
        Assert.Contains("[analytics] Progress Percent=100\n[analytics] app_open\n[analytics] app_open\n", Launch);
        string logged = Printed(() => UnityEngine.Object.FindObjectOfType<FireBaseLogEvents>().EventSelectContent("Shop"));
        Assert.Equal("[analytics] select_content content_type=Shop item_id=\n", logged);
    }

    [Fact]
    public void FacebookStartsAndPausesTheGameWhileItsScreenCoversIt()
    {
        Assert.Contains("[facebook] app activated", Launch);
        Assert.Contains("[facebook] menu initiated", Play.Run(""));
        // Passing false pauses the game by setting timeScale to 0, and passing true sets it back
        // to 1.
        FB.OnHideUnity(false);
        Assert.Equal(0f, Time.timeScale);
        FB.OnHideUnity(true);
        Assert.Equal(1f, Time.timeScale);
    }
}
