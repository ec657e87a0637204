/*
 * Tests that drive AdsManager through Host frames. Each test builds a manager, either with all ids
 * through StartManager or by hand. It then calls ShowAds for a Location or presses a menu or
 * garage control, and checks the result by counting messages in the shared log, or by reading
 * PlayerPrefs and the loaded level. Each timed rule is bracketed: the test runs just short of the
 * deadline and asserts nothing happened yet, then runs just past it and asserts it did.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Ads: one AdsManager for the whole game, deciding which network shows at each location.
/// </summary>
public class AdsTests : SceneTest
{
    /// <summary>
    /// The manager under test, set by StartManager or directly by a test, and read by Count-based
    /// assertions through the log it writes to.
    /// </summary>
    private AdsManager ads;

    /// <summary>
    /// An AdsManager with all three networks' ids, kept by its first frame.
    /// </summary>
    private void StartManager(System.Action<AdsManager> setUp)
    {
        // The ids are set before setUp, so a test's setUp can override any of them. Both happen
        // before the first Host.Step, so the manager's first frame already sees the final values.
        this.ads = NewManager();
        this.ads.bundleVersion = "1.0";
        this.ads.unityadsGameId = "12345";
        this.ads.adcolonyAppId = "app-id";
        this.ads.adcolonyZone = "zone";
        this.ads.adcolonyZoneV4VC = "reward-zone";
        setUp(this.ads);
        Host.Step(0.1f);
    }

    /// <summary>
    /// Also serves as the builder of the registered "menu" scene, so loading that scene creates a
    /// second manager alongside the first.
    /// </summary>
    private static AdsManager NewManager()
    {
        AdsManager manager = new GameObject("AdsManager").AddComponent<AdsManager>();
        manager.chartboostPrefab = Host.Prefab("Chartboost");
        return manager;
    }

    private int Count(string logged)
    {
        // Escape makes dots in texts like "Application.Quit" match literally. The count covers the
        // whole log so far, not just the last call.
        return Regex.Matches(this.log.ToString(), Regex.Escape(logged)).Count;
    }

    [Fact]
    public void OneManagerSurvivesLoadsAndStartsOnlyTheNetworksWithIds()
    {
        Host.Register("menu", () => NewManager());
        this.ads = NewManager();
        this.ads.unityadsGameId = "12345";
        this.ads.adcolonyZone = "zone";
        this.ads.autoLoadNextScene = true;
        this.ads.levelName = "menu";
        Host.Step(0.1f);
        Assert.Equal("menu", Application.loadedLevelName);
        Host.Step(0.1f);

        Assert.Same(this.ads, AdsManager.Instance);
        Assert.True(this.ads);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "AdsManager");
        Assert.True(Advertisement.IsReady());
        Assert.False(AdColony.IsVideoAvailable(this.ads.adcolonyZone));
        Host.Run(4.7f);
        Assert.Equal(0, this.Count("Chartboost: interstitial shown"));
        Host.Run(0.4f);
        Assert.Equal(1, this.Count("Chartboost: interstitial shown"));
    }

    [Fact]
    public void MainMenuShowsAdColonyOnceThenChartboostAndUnityAdsInTurn()
    {
        this.StartManager(ads => ads.adsInMainMenu = true);
        this.ads.ShowAds(Location.MainMenu);
        Assert.Equal(1, this.Count("AdColony: video shown"));

        this.ads.ShowAds(Location.MainMenu);
        this.ads.ShowAds(Location.MainMenu);
        this.ads.ShowAds(Location.MainMenu);
        Assert.Equal(1, this.Count("AdColony: video shown"));
        Assert.Matches("Chartboost: interstitial shown\\s+Unity Ads: video shown\\s+Chartboost: interstitial shown", this.log.ToString());
    }

    [Fact]
    public void InterstitialsShowOnlyWhereEnabled()
    {
        this.StartManager(ads => ads.adsInGarage = ads.adsAtPause = true);
        this.ads.ShowAds(Location.Garage);
        this.ads.ShowAds(Location.Pause);
        this.ads.ShowAds(Location.Preview);
        this.ads.ShowAds(Location.MissionEnd);
        this.ads.ShowAds(Location.MainMenu);
        this.ads.ShowAds(Location.Quit);

        Assert.Equal(2, this.Count("Chartboost: interstitial shown"));
        Assert.Equal(0, this.Count("video shown"));
    }

    [Fact]
    public void QuitShowsAVideoThenQuitsFiveSecondsLater()
    {
        this.StartManager(ads => ads.adsAtQuit = true);
        this.ads.ShowAds(Location.Quit);
        Assert.Equal(1, this.Count("Unity Ads: video shown"));
        Host.Run(4.8f);
        Assert.Equal(0, this.Count("Application.Quit"));
        Host.Run(0.3f);
        Assert.Equal(1, this.Count("Application.Quit"));
    }

    [Fact]
    public void MoreGamesFromTheMainMenuSetsTheFlagForSixtySeconds()
    {
        this.StartManager(ads => { });
        new GameObject("MAIN", typeof(MainMenuController)).GetComponent<MainMenuController>().OnBtnMore();

        Assert.True(this.ads.isMoreGames);
        Assert.Equal(1, this.Count("Chartboost: more apps shown"));
        Host.Run(59.8f);
        Assert.True(this.ads.isMoreGames);
        Host.Run(0.3f);
        Assert.False(this.ads.isMoreGames);
    }

    [Fact]
    public void PreviewInterstitialHoldsThePreviewAndLoadsItWhenClosed()
    {
        this.StartManager(ads => ads.adsInPreview = true);
        Host.Register("Level1", () => { });
        GameObject preview = new GameObject("PreviewSceneController", typeof(PreviewSceneController), typeof(AdsRunAtStart));
        preview.GetComponent<PreviewSceneController>().levels = new string[] { "Level1", "Level2" };
        preview.GetComponent<AdsRunAtStart>().loc = Location.Preview;
        Host.Step(0.1f);

        Assert.Equal(1, this.Count("Chartboost: interstitial shown"));
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void WatchedRewardVideoInTheGarageAddsCoins()
    {
        this.StartManager(ads => { });
        Host.Register("garage", GarageTests.Build);
        Host.Load("garage");
        Host.Step(0.1f);

        Assert.True(this.ads.ShowAdsReward());
        Assert.Equal(100, PlayerPrefs.GetInt("money"));

        this.ads.adcolonyZoneV4VC = "unknown-zone";
        Assert.False(this.ads.ShowAdsReward());
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
    }
}
