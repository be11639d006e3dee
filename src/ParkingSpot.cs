/*
 * Reports the player reaching a parking spot to ParkingManager: on trigger entry for TriggerEnter
 * levels, or on every physics step while the player stays inside for Parking levels.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	
	public void OnTriggerEnter (Collider hit)
	{	
			if (hit.tag == "Player"&& LevelManager.I.CurrentLevelSettings.EndOfLevelType==LevelSettings.EndOfLevelTypes.TriggerEnter) {
				ParkingManager.I.SetObjective ();
				
		}	}
	
	public void OnTriggerStay (Collider hit)
	{
			if (hit.tag == "Player" && LevelManager.I.CurrentLevelSettings.EndOfLevelType==LevelSettings.EndOfLevelTypes.Parking) {
				ParkingManager.I.SetObjective ();
		}	

	}
	
	public void Start ()
	{
			this.gameObject.SetActive (true);
	}
}
