using UnityEngine;

/// <summary>
/// Buyable land vehicle with upgrade caps for speed, brakes and handling.
/// </summary>
public class LandVehicle : BaseVehicle, IBuyable, IGeneralCarUpgradeable, IUpgradeSpeed, IUpgradeBrakes, IUpgradeHandling
{

    #region UPGRADES
    /// <summary> 
    /// Upgrade the speed by the amount specified, will return false if you cannot buy an upgrade, normally if you've reached the cap.
    /// </summary>
    public bool UpgradeSpeed(int amount) 
    {
        // The sum is held at the cap. With speed 9, max 10 and amount 5, the result is 10.
        if (Speed >= _maxSpeed)
        {
            return false;
        }
        _speed = Mathf.Min(_speed + amount, _maxSpeed);
        return true;
    }

    /// <summary> 
    /// Upgrade the brakes by the amount specified, will return false if you cannot buy an upgrade, normally if you've reached the cap.
    /// </summary>
    public bool UpgradeBrakes(int amount) 
    {
        if (Brakes >= _maxBrakes)
        {
            return false;
        }
        _brakes = Mathf.Min(_brakes + amount, _maxBrakes);
        return true;
    }
    /// <summary> 
    /// Upgrade the Handling by the amount specified, will return false if you cannot buy an upgrade, normally if you've reached the cap.
    /// </summary>
    public bool UpgradeHandling(int amount)
    {
        if (Handling >= _maxHandling)
        {
            return false;
        }
        _handling = Mathf.Min(_handling + amount, _maxHandling);
        return true;
    }
    #endregion





    /// <summary> 
    /// Try to buy this vehicle with the amount of money you have.
    /// Because we want to buy the car if we have enough money we know that meh, the car is bought and the indevidual
    /// upgrades don't need a buy, because our money and our cars are serialised if we buy the car we buy them all roughly I guess.
    /// And return true, else return false;
    /// </summary>
    public bool BuyMe()
    {

        // Only money is checked and taken. The unlock is not saved here.
        if (Currency.CurrentMoney >= vehicleCost)
        {
            Currency.CurrentMoney -= vehicleCost;
            IsUnlocked = true;
            return true;
        }

        return false;
    }
}
