/*
 * Burns fuel each frame while IsUsingFuel is set, refills it up to StartingFuel, and fails the
 * level once it runs out. Update feeds LoseFuel, which also tells the HUD whether to show the fuel
 * bar.
 */
using UnityEngine;

public class Fuel : MonoBehaviour
{

    public bool IsUsingFuel;

    public float FuelBurnRate;
    public float RemainingFuel;
    public float StartingFuel;

    public bool InfiniteFuel;




    public void AddFuel(float amount)
    {
        RemainingFuel += amount;
        // Refills are capped at StartingFuel: with 80 left, 30 added and a start of 100, the tank
        // holds 100.
        if (RemainingFuel > StartingFuel)
        {
            RemainingFuel = StartingFuel;
        }



    }



    public void LoseFuel(float amount)
    {
        P_HUD.I.ToggleFuelBar(IsUsingFuel);

        if (!IsUsingFuel)
        {
            return;
        }

        // With InfiniteFuel set, nothing is taken while the tank is at or above zero.
        if (RemainingFuel >= 0)
        {
            if (InfiniteFuel == true)
            {
                return;
            }
            RemainingFuel -= amount;
        }

        if (RemainingFuel <= 0)
        {
            NoFuel();
        }




    }
    public void NoFuel()
    {
        RemainingFuel = 0;
        // Clearing IsUsingFuel makes later LoseFuel calls return early until ToggleFuel enables it
        // again, so running dry fails the level once.
        IsUsingFuel = false;
        GameManager.I.LevelFailed();
    }

    public void ResetFuel()
    {
        RemainingFuel = StartingFuel;
    }

    /// <summary> 
    /// Update the amount of fuel remaining in the players current vehicle.
    /// </summary>
    public void Update()
    {
        LoseFuel(FuelBurnRate * Time.deltaTime);
    }

	public void ToggleFuel(bool IsEnabled)
	{
		IsUsingFuel = IsEnabled;
	}
}
