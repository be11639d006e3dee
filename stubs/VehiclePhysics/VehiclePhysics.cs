// Stand-in for the vehicle physics package and its mobile input. Not its code: the car is not
// simulated (the host moves it); only the members the game calls are here.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
    /// <summary>True holds the vehicle still and ignores the player's input.</summary>
    public bool m_StopVehicle;
}

public class MobileInputGet : MonoBehaviour { }

public class MobileInputManager : MonoBehaviour
{
    public MobileInputGet cc;
}
