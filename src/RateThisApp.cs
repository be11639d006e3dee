/*
 * A rating prompt. A 4 or 5 star choice gives money, saves that the app was rated and opens the
 * store page; any lower choice shows an apology and resets the count of levels played.
 */
using UnityEngine;


public class RateThisApp : GuiALRORIO<RateThisApp>
{



    public UILabel RatingLabel;
    public string ContactEmail;

    public bool HasBeenRated;

    public string ItunesID;

    public UIPopupList RatingList;

    public void Start()
    {
        // A missing key reads as false, so a fresh install counts as not rated.
        HasBeenRated = SaveAndLoadSystem.GetBool("Rated");
    }



    public void RateApp()
    {
        // The values must match the popup entries exactly; "4 Star" gives 4000 and "5 Star" gives
        // 5000.
        if (RatingList.value == "4 Star" || RatingList.value == "5 Star")
        {

            switch (RatingList.value)
            {
                case "4 Star":
                    Currency.AddMoney(4000);
                    break;
                case "5 Star":
                    Currency.AddMoney(5000);
                    break;
            }

            SaveAndLoadSystem.SetBool("Rated", true);
            HasBeenRated = true;
            Redirect();
        }
        else
        {
            PoorRating();
        }

    }



    public void PoorRating()
    {
        RatingLabel.text = "We're sorry you feel that way \n Please tell us how we can do better";
        GameManager.I.LevelsPlayedConcurrently = 0;
    }

    public void Redirect()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }



    public void Continue()
    {
        // Sets time back to normal speed before showing the HUD again.
        Time.timeScale = 1;
        PanelTween.ShowGuis(P_HUD.PT);
    }
}
