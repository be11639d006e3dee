/*
 * Pressing Q spawns the trailer at the world origin and connects its ConfigurableJoint to the
 * Rigidbody on the player's parent object.
 */
using UnityEngine;

public class TrailerTest : MonoBehaviour
{
	
	
	public GameObject trailer;
	
	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Q)) {
			CreateTrailer ();
		
		}
	}
	
	public void CreateTrailer ()
	{
	
		var t = (GameObject)Instantiate (trailer, Vector3.zero, Quaternion.identity);
		t.GetComponent<ConfigurableJoint> ().connectedBody = PlayerController.I.transform.parent.GetComponent<Rigidbody> ();
	
	}
	
	
}
