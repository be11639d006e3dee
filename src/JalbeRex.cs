using UnityEngine;

/// <summary>
/// Handles end-of-level events: sends the analytics hit, spawns the house ad, and shows an
/// interstitial ad.
/// </summary>
public class JalbeRex : ALRORIOSingleton<JalbeRex>
{
    /* HOW TO USE:
     * Place this script in your game once and make sure it persists across scenes.
     * FUNCTIONS:
     * JalbeRex.GameComplete() - Call this when the player wins the game.
     * JalbeRex.LevelComplete() - Call this when the player wins a level.
     * JalbeRex.LevelFailed() - Call this when the player loses a level.
     * 
     */

    //Put your "More Games" Google Plus URL here.
    public string moreGames ;


    //Put your Facebook URL here.
    public string facebookLink;

    public void GameplayStarted()
    {
        Debug.Log("Gameplay Started");
        // Destroy on a null result from Find only logs an error in Unity, so this does not throw
        // when no house ad exists.
        Destroy(GameObject.Find("housead"));
    }

    public void LevelComplete()
    {
        
        Analytics.gua.sendEventHit("Level", "Complete", null, -1);
        // The copy is named "housead", the name that LevelStarted and GameplayStarted find it by.
        Instantiate(Resources.Load("housead")).name = "housead";

        // Shows the AppLovin ad if one is preloaded. Otherwise AdMob is started and only loads an
        // ad; this call does not show it.
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
            AdmobAd.Instance().Init("YOUR_ADMOB_INTERSTITIAL_ID");
            AdmobAd.Instance().LoadInterstitialAd();
        }
    }

    public void LevelFailed()
    {
        Analytics.gua.sendEventHit("Level", "Failed", null, -1);
        Instantiate(Resources.Load("housead")).name = "housead";
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
            AdmobAd.Instance().Init("YOUR_ADMOB_INTERSTITIAL_ID");
            AdmobAd.Instance().LoadInterstitialAd();
        }
    }

    public void GameComplete()
    {
        
        Analytics.gua.sendEventHit("Game", "Complete", null, -1);
        Instantiate(Resources.Load("housead")).name = "housead";
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
            AdmobAd.Instance().Init("YOUR_ADMOB_INTERSTITIAL_ID");
            AdmobAd.Instance().LoadInterstitialAd();
        }
    }

    public void ClickedMoreGames()
    {
        Debug.Log("Clicked More Games");
        // Application.OpenURL does not report a failed open by throwing, so this fallback is not
        // reached in practice.
        try
        {
            Application.OpenURL("market://search?q=pub:JalbeRex");
        }
        catch
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
        }
    }

    public void ClickedFacebook()
    {
        Debug.Log("Clicked Facebook button");
        Application.OpenURL("https://www.facebook.com/JalbeRexgames");
    }

    public void LevelStarted()
    {
        Destroy(GameObject.Find("housead"));
        Debug.Log("Level Started");
    }
}
