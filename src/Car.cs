/*
 * An empty vehicle type that takes all its stats from Vehicle.
 */
using UnityEngine;
using Random = UnityEngine.Random;


public class Car : Vehicle
{
}
