/*
 * Keeps one instance of every vehicle prefab alive across scene loads, and moves the first
 * instance to the object tagged StartingPosition.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehicleContainer : MonoBehaviour
{
    public GameObject CurrentVehicle;
    public GameObject ChosenVehicle;
    public GameObject StartingPosition;

    public GameObject[] AvailableVehicles;

    [HideInInspector]
    public List<GameObject> SelectableVehicles;

    void Awake()
    {
        DontDestroyOnLoad(this);
        SelectableVehicles = new List<GameObject>();
        for (int i = 0; i < AvailableVehicles.Length; i++)
        {
            GameObject g = Instantiate(AvailableVehicles[i]) as GameObject;
            SelectableVehicles.Add(g);
        }
        StartingPosition = GameObject.FindGameObjectWithTag("StartingPosition");
        // Needs at least one prefab in AvailableVehicles and an object tagged StartingPosition;
        // without them the index or the position read throws.
        PositionVehicle();
    }

    void PositionVehicle()
    {
      CurrentVehicle = SelectableVehicles[0];
      CurrentVehicle.transform.position = StartingPosition.transform.position;
    }

}
