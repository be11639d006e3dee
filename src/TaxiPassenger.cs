/*
 * On Start, shows one passenger model chosen at random and hides the others.
 */
using UnityEngine;

public class TaxiPassenger : MonoBehaviour
{

    public NavMeshAgent Agent;
    public Transform Target;
    public GameObject[] Passengers;
    public GameObject ActiveGameObject;

    public GameObject CurrentPickUp;

    public float pickUpTime;

    public bool isPickingUpItem;
    public bool PickedUp;

    // Use this for initialization
    public void Start()
    {
        ChoosePassenger();

    }

    public void ChoosePassenger()
    {
        foreach (GameObject passenger in Passengers)
        {
            passenger.SetActive(false);
        }
        // The integer Random.Range excludes the top, so any index from 0 to Length-1 can be
        // picked; an empty array throws.
        int passengerChosen = Random.Range(0, Passengers.Length);
        Passengers[passengerChosen].SetActive(true);
    }

}
