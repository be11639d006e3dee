/*
 * Keeps the player's balance in one static field that every caller shares. CheckInitialCurrency
 * grants 5000 when no balance is stored and then loads the stored value. AddMoney raises and saves
 * the balance and refreshes any labels passed in. LoseMoney spends only when the balance covers
 * the price.
 */
using UnityEngine;

public static class Currency
{
    public static bool Debugs;
    public static int CurrentMoney;

    public static void CheckInitialCurrency()
    {
        // Runs only on first launch: with no stored key and the field still 0, the player gets
        // 5000, which is saved before the reread below.
        if (!PlayerPrefs.HasKey("MoneyAvailable"))
        {
            AddMoney(5000);
            SaveAndLoadSystem.SaveMoney(CurrentMoney);
        }
        
        LoadMoney();
    }

    public static void LoadMoney()
    {
        // A missing key reads as 0.
        CurrentMoney = PlayerPrefs.GetInt("MoneyAvailable");
    }

    public static void AddMoney(int Amount, params UILabel[] labels)
    {
        CurrentMoney += Amount;

        SaveAndLoadSystem.SaveMoney(CurrentMoney);
        foreach(UILabel l in labels)
        {
            l.text = CurrentMoney.ToString();
        }

    }

    public static bool LoseMoney(int Amount)
    {
        // An equal amount passes, so 300 from 300 leaves 0, while 300 from 200 returns false and
        // leaves 200. The new balance is not saved here.
        if (CurrentMoney >= Amount)
        {
            CurrentMoney -= Amount;
            Debug.Log("Money LEft" + CurrentMoney);
            return true;
        }

        if (Debugs)
        {
            Debug.Log("Don't have enough money to make this purchase");
        }
        return false;
    }
}
