/*
 * Checks the developer console, money and save helpers, vehicle stat saves, cross-promo adverts,
 * and the download and JSON helpers. Values are read from the statics, from PlayerPrefs through
 * the prefs command, and from locals filled by download callbacks once Host.Step has advanced the
 * frames the downloads need.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void DeleteShowsTheConsole_ItsCommandsRun_OthersAreUnknown_OneEvery02Seconds()
    {
        Play.ToSetUp(true);
        Play.StartLevel(3);
        var console = Play.On<DebugConsole>("DebugConsole");
        var fuel = PlayerController.I.GetComponent<Fuel>();
        // Before Delete shows the console, typed commands do nothing, so money stays at 5000.
        Play.Run("type AddMoney", "key Return");
        Assert.Equal(5000, Currency.CurrentMoney);
        Play.Run("key Delete");
        Assert.True(console.ShowDeveloperConsole);
        // With the console shown, AddMoney adds 50000.
        Play.Run("type AddMoney", "key Return");
        Assert.Equal(55000, Currency.CurrentMoney);
        fuel.RemainingFuel = 20;
        Play.Run("type ResetFuel", "key Return");
        // A Return within 0.2 s of the last command is ignored, so fuel has only burned slightly.
        Assert.InRange(fuel.RemainingFuel, 19.9f, 20);
        Play.Run("wait 0.2", "key Return");
        Assert.Equal(100, fuel.RemainingFuel);
        Play.Run("type InfiniteFuel", "wait 0.2", "key Return");
        Assert.True(fuel.InfiniteFuel);
        // Command names are case-sensitive; an unknown name prints the error text.
        Assert.Contains("No Such Comand", Play.Run("type addmoney", "wait 0.2", "key Return"));
        // Input stops at 25 characters, so the first 25 of the 31 typed are kept.
        Assert.Equal("0123456789012345678901234", Play.Run("type 0123456789012345678901234567890", "get DebugConsole DebugConsole.stringToEdit").Trim());
    }

    [Fact]
    public void MoneyAndSaves()
    {
        Play.ToSetUp();
        Assert.Equal(5000, Currency.CurrentMoney);
        Play.Run("click CurrencyManager CurrencyManager.AddMoney 320");
        Assert.Equal("5320", Play.Run("prefs MoneyAvailable").Trim());
        // 5400 exceeds 5320, so nothing is taken.
        Play.Run("click CurrencyManager CurrencyManager.LoseMoney 5400");
        Assert.Equal(5320, CurrencyManager.I.CurrentMoney);

        PlayerPrefs.SetInt("MoneyAvailable", 100);
        // CheckInitialCurrency reads the saved total back into Currency.
        Currency.CheckInitialCurrency();
        Assert.Equal(100, Currency.CurrentMoney);
        var label = new GameObject("Label").AddComponent<UILabel>();
        Currency.AddMoney(50, label);
        Assert.Equal("150", label.text);
        Assert.Equal(150, SaveAndLoadSystem.LoadMoney());
        // LoseMoney refuses 151 of 150 and returns false; exactly 150 succeeds and leaves 0.
        Assert.False(Currency.LoseMoney(151));
        Assert.True(Currency.LoseMoney(150));
        Assert.Equal(0, Currency.CurrentMoney);

        // On the fresh prefs file the key is unset, so the default comes back.
        Assert.True(SaveAndLoadSystem.GetBool("Rated", true));
        SaveAndLoadSystem.SetBool("Rated", false);
        Assert.False(SaveAndLoadSystem.GetBool("Rated", true));
    }

    [Fact]
    public void Saves_AVehiclesStatIsReadBackAndLeavesItsUnlockedStateAlone()
    {
        Play.Start();
        Play.Run("click MainMenuManager MainMenuManager.StartGame", "wait 2");
        var selection = Play.On<VehicleSelection>("VehicleSelection");
        SaveAndLoadSystem.SaveUnlockedVehicles("Sedan(Clone)", true);
        SaveAndLoadSystem.SaveVehicleSpeed("Sedan(Clone)", 65);
        SaveAndLoadSystem.SaveVehicleBrakes("Sedan(Clone)", 44);
        SaveAndLoadSystem.SaveVehicleHandling("Sedan(Clone)", 33);
        Assert.True(SaveAndLoadSystem.LoadUnlockedVehicles("Sedan(Clone)"));
        // LoadVehicleStats reads the stats saved under the clone's name into its LandVehicle.
        selection.LoadVehicleStats();
        var sedan = Host.Find("Sedan(Clone)").GetComponent<LandVehicle>();
        Assert.Equal((65, 44, 33), (sedan.Speed, sedan.Brakes, sedan.Handling));
    }

    [Fact]
    public void AdvertsRotateWhileTheHudIsHidden_ABadImageHidesTheAd_AClickOpensItsLink()
    {
        Play.ToSetUp();
        var promo = Play.On<CrossPromo>("CrossPromo");
        var advert = Host.Find("Advert");
        Assert.Equal(3, promo.Adverts.Length);
        // The three adverts rotate every 5 s, wrapping to 0; advert 1's bad image hides the advert
        // while it is current, and the others show a 64-pixel-wide texture.
        for (int i = 0; i < 3; i++)
        {
            int index = promo.CurrentAdvertIndex;
            Assert.Equal(index != 1, advert.activeSelf);
            if (index != 1) Assert.Equal(64, advert.GetComponent<UITexture>().mainTexture.width);
            Play.Run("wait 5");
            Assert.Equal((index + 1) % 3, promo.CurrentAdvertIndex);
        }
        Assert.Contains("OpenURL: " + promo.CurrentAdvert.UrlLink, Play.Run("click CrossPromo CrossPromo.ClickedCrossPromoLink"));
        // Once a level shows the HUD, rotation stops: 12 s pass on the same advert.
        Play.StartLevel(0);
        int shown = promo.CurrentAdvertIndex;
        Play.Run("wait 12");
        Assert.Equal(shown, promo.CurrentAdvertIndex);
    }

    [Fact]
    public void DownloadsAndJson_SuccessAndErrorPaths()
    {
        Play.Start();
        var host = Play.On<MainMenuManager>("MainMenuManager");
        object got = null;
        Exception error = null;
        // Exactly one callback fires: the text on success, or a WwwException for a missing file.
        new WwwDownloader(host, new WWW("file://server/blacklist.json"), w => got = w.text, e => error = e);
        new WwwDownloader(host, new WWW("file://server/missing.json"), w => got = "wrong", e => error = e);
        Host.Step(2);
        Assert.Contains("BlockedURLS", (string)got);
        Assert.IsType<WwwDownloader.WwwException>(error);

        var json = new JsonWwwDownloader();
        json.Download<ExternalLinkChecker.SiteSettings>(host, "file://server/blacklist.json", (s, w) => got = s, e => error = e);
        Host.Step(2);
        Assert.Equal("free-games-portal.example", ((ExternalLinkChecker.SiteSettings)got).BlockedURLS[0]);
        // Writes a body to a temp file, downloads it as JSON and returns the cause wrapped in
        // JsonWwwException: an empty file is a download error, and broken text is a JsonException.
        Exception Fails(string body)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(file, body);
            json.Download<ExternalLinkChecker.SiteSettings>(host, "file://" + file, (s, w) => got = "wrong", e => error = e);
            Host.Step(2);
            return Assert.IsType<JsonWwwDownloader.JsonWwwException>(error).InnerException;
        }
        Assert.IsType<WwwDownloader.WwwException>(Fails(""));
        Assert.IsAssignableFrom<Newtonsoft.Json.JsonException>(Fails("{ not json"));

        var wrapper = new JsonSerializerWrapper();
        var advert = new CrossPromo.Advert { ImageLink = "a.png", UrlLink = "https://games.example" };
        // DeepCopy returns a new object with equal fields, and a string round trip keeps UrlLink.
        var copy = wrapper.DeepCopy(advert);
        Assert.NotSame(advert, copy);
        Assert.Equal(advert.UrlLink, wrapper.DeserializeFromString<CrossPromo.Advert>(wrapper.SerializeToString(advert)).UrlLink);
        Assert.Equal(advert.ImageLink, copy.ImageLink);
    }
}
