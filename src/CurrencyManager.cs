/*
 * Singleton balance keeper that is separate from the static Currency. Start loads its own
 * CurrentMoney, AddMoney writes the total straight to the MoneyAvailable key, and LoseMoney
 * deducts only in memory, and only when the balance covers the amount.
 */
using UnityEngine;

public class CurrencyManager : ALRORIOSingleton<CurrencyManager>
{

    public bool Debugs;

    public int CurrentMoney;

    public void Start()
    {
        CurrentMoney = SaveAndLoadSystem.LoadMoney();
    }

    public void AddMoney(int Amount)
    {
        CurrentMoney += Amount;
        PlayerPrefs.SetInt("MoneyAvailable", CurrentMoney);
    }


    public void LoseMoney(int Amount)
    {
        if (CurrentMoney >= Amount)
        {
            CurrentMoney -= Amount;
        }
        else
        {
            if (Debugs)
            {
                Debug.Log("Don't have enough money tio make this purchase");
            }
        }
    }

}
