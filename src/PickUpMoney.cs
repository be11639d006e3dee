using UnityEngine;

public class PickUpMoney : MonoBehaviour, ICollectable 
{

    public int PickUpValue;
    public AudioClip PickUpSound;
    public GameObject PickUpLabel;

    public void PickUp()
    {
        if (PickUpSound != null)
        {
            PlayPickUpSound();
        }
		// The coin is lifted by 2 before the label spawns there.
		transform.position += new Vector3(0, 2, 0);
		GameObject go = (GameObject)Instantiate(PickUpLabel, transform.position, Quaternion.identity);


		go.transform.rotation = PlayerController.I.transform.rotation;
		// The money is shown on both the HUD label and the level-select label.
		Currency.AddMoney(PickUpValue, P_HUD.I.MoneyLabel, P_LevelSelection.I.MoneyLabel);
		DisableObject();
        // Moves the coin back down by the +2 lift so it does not creep upward when reused.
        transform.position -= new Vector3(0, 2, 0);
		GetComponent<KGFMapIcon>().SetVisibility(false);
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
