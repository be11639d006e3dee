/*
 * A collectable whose pickup only deactivates its object; EnableObject brings it back for reuse.
 */
using UnityEngine;

public class PickUpCar : MonoBehaviour, ICollectable
{

    public void PickUp()
    {
        DisableObject();
    }

    public void DisableObject()
    {
        gameObject.SetActive(false);
    }

    public void EnableObject()
    {
        gameObject.SetActive(true);
    }
}
