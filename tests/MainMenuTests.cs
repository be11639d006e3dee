/*
 * Drives the main menu with typed commands and checks the printed log and scene state: the link
 * buttons, the start button's delayed load, the link checker on an ignored page, the three scene
 * loaders and the ad-network pick. Play.Start gives each test a fresh world and clears earlier
 * output. Play.Run returns only what its own commands printed, so each Contains check sees just
 * those clicks. The last test needs no world, since it only calls the weighted Rand extension.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void StartShowsTheLoadingScreenThenLoadsTheShowroom_AndLinksOpen()
    {
        Play.Start();
        Assert.Contains("OpenURL: http://www.arcade-portal.example/more-games", Play.Run("click MainMenuManager MainMenuManager.MoreGames"));
        Assert.Contains("OpenURL: https://www.facebook.com/pages/Arcade-Portal/", Play.Run("click MainMenuManager MainMenuManager.FaceBook"));
        Play.Run("click MainMenuManager MainMenuManager.StartGame");
        // The click swaps in the loading screen and hides the menu before any wait has passed.
        Assert.True(Host.Find("LoadingScreen").activeSelf);
        Assert.False(Host.Find("Menu").activeSelf);
        // After 1.4 s the scene is still MainMenu, but by 1.6 s it is the showroom, so the load
        // falls between the two waits; a different delay breaks one of these asserts.
        Play.Run("wait 1.4");
        Assert.Equal("MainMenu", Host.Scene);
        Play.Run("wait 0.2");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);
    }

    [Fact]
    public void IgnoredDomainsTurnOffMoreGames_OtherLinksOpen()
    {
        Play.Start();
        // With no page passed, utm_source comes out empty, because the domain is taken from the
        // page, as the coolgames test shows.
        Assert.Contains("utm_source=&utm_medium=g_preloader&utm_campaign=CarParking", Play.Run("click WebCheck WebCheckGameObject.ClickedPreLoader"));
        string moreGames = Play.Run("click WebCheck WebCheckGameObject.ClickedMoreGames");
        Assert.Contains("Clicked More Games", moreGames);
        Assert.Contains("OpenURL: market://search?q=pub:JalbeRex", moreGames);
        Assert.Contains("OpenURL: http://www.id.net", Play.Run("click WebCheck WebCheckGameObject.IdnetLink"));

        // Restarting on an ignored domain's page turns off the more-games object and the logo's
        // button scaling.
        Play.Start("http://www.id.net/games/car-parking");
        Assert.False(Host.Find("MoreGames").activeSelf);
        Assert.False(Play.On<UIButtonScale>("Logo").enabled);
        // Run returns everything printed across all of its commands, so one DoesNotContain covers
        // all four clicks.
        Assert.DoesNotContain("OpenURL", Play.Run("click WebCheck WebCheckGameObject.ClickedPreLoader", "click WebCheck WebCheckGameObject.ClickedLogo",
            "click WebCheck WebCheckGameObject.IdnetLink", "click WebCheck WebCheckGameObject.ClickedMoreGames"));
        // Links outside the ignored set still open on that page.
        Assert.Contains("facebook.com", Play.Run("click WebCheck WebCheckGameObject.FaceBook"));
        Assert.Contains("play.google.com", Play.Run("click WebCheck WebCheckGameObject.ClickedGoogle"));
    }

    [Fact]
    public void WebCheck_TakesTheDomainNameFromThePage()
    {
        Play.Start("https://www.coolgames.example/play/car-parking");
        Assert.Contains("utm_source=www.coolgames.example&utm_medium=g_preloader", Play.Run("click WebCheck WebCheckGameObject.ClickedPreLoader"));
    }

    [Fact]
    public void SceneLoaderLoadsInstantAsyncAndAdditive()
    {
        Play.Start();
        Assert.Contains("OpenURL: http://www.arcade-portal.example/?utm_source=carparking", Play.Run("click SceneManager SceneManager.ClickedSponsor"));
        // The plain loader replaces MainMenu, so the menu's manager object is gone afterwards.
        Play.Run("click SceneManager SceneManager.LoadLevel", "wait 0.1");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);
        Assert.Null(Host.Find("MainMenuManager"));

        Play.Start();
        Play.Run("click SceneManagerAsync SceneManager.LoadLevel", "wait 0.1");
        Assert.Equal("VehicleSelection-Lorridor", Host.Scene);

        Play.Start();
        // The additive loader keeps the menu's objects alongside the showroom's.
        Play.Run("click SceneManagerAdditive SceneManager.LoadLevel", "wait 0.1");
        Assert.NotNull(Host.Find("MainMenuManager"));
        Assert.NotNull(Host.Find("VehicleSelection"));
    }

    [Fact]
    public void ThePickedNetworkShowsAnInterstitialEveryFewSeconds()
    {
        Play.Start();
        var ads = UGHAdNetwork.I;
        // In these runs the start picks one of the two checked networks, and the excluded constant
        // is absent from Choices.
        Assert.True(ads.Ads is AdmobAdNetwork || ads.Ads is AppLovinAdNetwork);
        Assert.DoesNotContain(ads.Choices, c => c.Network == UGHAdNetwork.CHARTBOOST);
        string shown = Play.Run("wait 5.1");
        Assert.Contains(ads.Ads is AdmobAdNetwork ? "AdMob: interstitial shown" : "AppLovin: interstitial shown", shown);

        var test = Play.On<UGHAdNetworkTest>("UGHAdNetwork");
        // With ShowInterstitial off, the next 5 s show a banner instead of an interstitial.
        test.ShowInterstitial = false;
        Assert.Contains("banner shown", Play.Run("wait 5"));
    }

    [Fact]
    public void AdNetworks_DisabledAdsPickNothing()
    {
        Play.Start();
        string settings = Path.Combine(Path.GetTempPath(), "ads-off.json");
        // The settings are written to a temp file and read through a file URL, with AdsEnabled
        // false.
        File.WriteAllText(settings, "{ \"AdsEnabled\": false, \"NetworkPriorities\": [ { \"Network\": \"ADMOB\", \"Priority\": 1 } ] }");
        var ads = UGHAdNetwork.I;
        // Ads and Choices are cleared first, so the nulls asserted below come from the disabled
        // settings and not from the earlier start.
        ads.Ads = null;
        ads.Choices = null;
        ads.URL = "file://" + settings;
        Assert.Contains("UGHAdNetwork ADS DISABLED.", Play.Run("click UGHAdNetwork UGHAdNetwork.Start", "wait 0.1"));
        Assert.Null(ads.Ads);
        Assert.Null(ads.Choices);
    }

    [Fact]
    public void AdNetworks_TheWeightedPickSkipsPrioritiesOfZeroOrLess()
    {
        Play.Start();
        var ads = UGHAdNetwork.I;
        ads.Choices = null;
        // With no Choices, DecideAdNetwork throws a plain Exception.
        Assert.Throws<System.Exception>(() => ads.DecideAdNetwork());
        // The weights are 0, 2 and -1, and only APPLOVIN is positive, so 20 picks in a row all
        // return it.
        ads.Choices = new[] { ("ADMOB", 0f), ("APPLOVIN", 2f), ("UNITYADS", -1f) }
            .Select(p => new UGHAdNetwork.UGHAdNetworkSettings.AdNetworkPriority { Network = p.Item1, Priority = p.Item2 }).ToList();
        for (int i = 0; i < 20; i++) Assert.Equal("APPLOVIN", ads.DecideAdNetwork().Network);
        ads.Choices[0].Priority = 0;
        Assert.Null(ads.DecideAdNetwork());
        Assert.False(ads.CanShowAds);
    }

    [Fact]
    public void AdNetworks_WeightsDecideHowOftenEachIsPicked()
    {
        // Weights of 3 to 1 give "heavy" an expected 3/4 of 4000 picks, which is 3000; the range
        // leaves 300 either way for random spread.
        int heavy = Enumerable.Range(0, 4000).Count(_ => new[] { "light", "heavy" }.Rand(n => n == "heavy" ? 3 : 1) == "heavy");
        Assert.InRange(heavy, 2700, 3300);
    }
}
