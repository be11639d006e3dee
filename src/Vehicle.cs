/*
 * An abstract base that keeps a vehicle's stats in serialized fields behind read-only properties.
 * Subclasses can change speed, brakes and cost, but handling is private.
 */
using UnityEngine;

public abstract class Vehicle : MonoBehaviour
{
    [SerializeField]
    protected float speed;

    [SerializeField]
    protected float brakes;

    [SerializeField]
    float handling;

    [SerializeField]
    protected float costOfVehicle;

    [SerializeField]
    public bool VehicleUnlocked;


    public float Speed { get { return speed; } }
    public float Brakes { get { return brakes; } }
    public float Handling { get { return handling; } }
    public float CostOfVehicle { get { return costOfVehicle; } }

}
