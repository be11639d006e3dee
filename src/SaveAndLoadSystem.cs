/*
 * Static wrappers over PlayerPrefs for money, vehicle unlocks, vehicle stats and flags. Each bool
 * is stored as 1 or 0.
 */
using UnityEngine;

public static class SaveAndLoadSystem 
{
   


	public static void SaveMoney( int currentMoney)
    {
		PlayerPrefs.SetInt("MoneyAvailable", currentMoney);
	}

	public static int LoadMoney()
    {
		// A missing key reads as 0.
		return PlayerPrefs.GetInt("MoneyAvailable");
	}

	public static void SaveUnlockedVehicles(string vehicleName, bool vehicleUnlocked)
    {
		// The bare vehicle name is the key, so it shares one key space with names passed to
		// SetBool.
		PlayerPrefs.SetInt(vehicleName, vehicleUnlocked? 1 : 0);
	}

	public static bool LoadUnlockedVehicles(string vehicleName)
    {
		// Any stored value other than 1, or no key at all, reads as locked.
		return PlayerPrefs.GetInt(vehicleName) == 1;
	}

	/// <summary>
	/// Stats are saved under the vehicle name plus "speed", "brakes" or "handling", the keys
	/// VehicleSelection reads; the bare name holds the unlocked state.
	/// </summary>
	public static void SaveVehicleSpeed(string vehicleName, int speed)
    {
		PlayerPrefs.SetInt(vehicleName + "speed", speed);
	}

	public static void SaveVehicleBrakes(string vehicleName, int brakes)
    {
		PlayerPrefs.SetInt(vehicleName + "brakes",brakes);
	}

	public static void SaveVehicleHandling(string vehicleName, int handling)
    {
		PlayerPrefs.SetInt(vehicleName + "handling",handling);
	}

    public static void DeleteAll()
    {
        // Clears all PlayerPrefs, not just the keys written here.
        PlayerPrefs.DeleteAll();
    }

    public static void SetBool(string name, bool booleanValue)
    {
        PlayerPrefs.SetInt(name, booleanValue? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1;
    }
  

    /// <summary>
    /// Unlike the one-argument GetBool, this tells a missing key apart from a stored false: a
    /// missing key gives defaultValue.
    /// </summary>
    public static bool GetBool(string name, bool defaultValue){
        if(PlayerPrefs.HasKey(name)){
            return GetBool(name);
        }
        return defaultValue;
    }
}
