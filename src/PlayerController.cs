/*
 * A singleton on the player that gathers its Fuel, PlayerHealth and VehicleParent components on
 * Start and then resets health and fuel.
 */
using UnityEngine;

public class PlayerController : ALRORIOSingleton<PlayerController> 
{
        public Fuel Fuel;
        public PlayerHealth Health;
        public ObjectivePickUp ObjectivePickups;
        public VehicleParent vp;

    public void Start()
    {
        Fuel = GetComponent<Fuel>();
        Health = GetComponent<PlayerHealth>();
        vp = GetComponent<VehicleParent>();

        // Must come after the GetComponent calls, because the reset uses the components they fill.
        ResetPlayersStats();

    }

    public void ResetPlayersStats()
    {
        Health.ResetHealth();
        Fuel.ResetFuel();
    }

    public void ToggleUserInput(bool value)
    {
        if (value == false)
        {
            // Input is turned off by setting the vehicle's stop flag.
            vp.m_StopVehicle = true;
        }
        else
        {
            vp.m_StopVehicle = false;
        }
    }

    
    
    
}
