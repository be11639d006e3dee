/*
 * Forwards any trigger tagged PickUp to that object's ICollectable implementation.
 */
using UnityEngine;

public class PickUps : MonoBehaviour
{
    public void OnTriggerEnter(Collider hit)
    {

        switch (hit.tag)
        {
            case "PickUp":
                hit.gameObject.GetInterface<ICollectable>().PickUp();
                break;
        }
    }
}
