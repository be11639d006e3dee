/*
 * A collectable that plays an optional sound, adds PickUpValue to the player's fuel (capped by
 * AddFuel), then hides itself and its map icon.
 */
using UnityEngine;

public class PickUpFuel : MonoBehaviour, ICollectable 
{

    public int PickUpValue;
    public AudioClip PickUpSound;

    public void PickUp()
    {
        if (PickUpSound != null)
        {
            PlayPickUpSound();
        }
        // Needs a Fuel component on the player's object.
        PlayerController.I.GetComponent<Fuel>().AddFuel(PickUpValue);
        DisableObject();

    }


    public void DisableObject()
    {
        GetComponent<KGFMapIcon>().SetVisibility(false);
        gameObject.SetActive(false);
    }

    public void EnableObject()
    {
        GetComponent<KGFMapIcon>().SetVisibility(true);
        gameObject.SetActive(true);
    }



    public void PlayPickUpSound()
    {
        AudioSource.PlayClipAtPoint(PickUpSound, transform.position);
    }
}
