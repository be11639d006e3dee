/*
 * Runs a collect-the-items objective. Setup gathers every object tagged ObjectivePickUps into
 * PickUps and resets the countdown; entering one of their triggers starts a 3-second countdown
 * shown in the HUD parking message, after which that object is removed from the list and
 * destroyed. Leaving any trigger cancels the countdown, and emptying the list calls
 * ObjectiveComplete, which toggles the parking spot through ParkingManager.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ObjectivePickUp : ALRORIOSingleton<ObjectivePickUp>, IObjective
{
		public int NumberOfPickUps;
		public List<GameObject> PickUps = new List<GameObject>();
	
		//Pick up customer/drop off
		public GameObject CurrentPickUp;
		public float pickUpTime;
		public bool isPickingUpItem;

		public void Start ()
		{
				ObjectiveSetup ();
		}
		//Use this if you dont want to enter info in a script
		public void ObjectiveSetup ()
		{
				// Starts from an empty list, since setup runs again at every level start.
				ClearAllPickups ();
				SetObjective ();
				CountPickups ();
				ResetPickUp ();
				// ToggleParkingSpot is called here and again in ObjectiveComplete, so the spot is
				// toggled once at setup and once when the last item is collected.
				ParkingManager.I.ToggleParkingSpot ();
		}
	
		public void CountPickups ()
		{
				NumberOfPickUps = PickUps.Count;
		}
	
		public void ClearInfo ()
		{
				PickUps.Clear ();
				CurrentPickUp = null;
				CountPickups ();
		}
	
		public void PickUpItem (GameObject Item)
		{

				// If Item is not in the list, Remove changes nothing but the object is still
				// destroyed; CurrentPickUp then moves to the first remaining entry.
				PickUps.Remove (Item);
				PickUps.TrimExcess ();
				Destroy (Item);
				CountPickups ();
				if (PickUps.Count > 0) {
						CurrentPickUp = PickUps [0];
				}
				if (PickUps.Count <= 0) {
						ObjectiveComplete ();
				}
		}
	
		public void SetObjective ()
		{
				PickUps.AddRange (GameObject.FindGameObjectsWithTag ("ObjectivePickUps"));
				if (PickUps.Count > 0) {
						CurrentPickUp = PickUps [0];
				}
		}
	
		public void ClearAllPickups ()
		{
				PickUps.Clear ();
		}
	
		public void ResetPickUp ()
		{
				pickUpTime = 3f;
				isPickingUpItem = false;
				P_HUD.I.ParkingMessage.enabled = false;
		}
		
		public void Update ()
		{
				if (isPickingUpItem) {
						pickUpTime -= 1 * Time.deltaTime;
						// Rounds to the nearest second for display, e.g. 2.6 seconds left shows
						// "Picking up 3".
						int timeLeft = Mathf.RoundToInt (pickUpTime);
				
						//Time Left
						if (!P_HUD.I.ParkingMessage.enabled) {
								P_HUD.I.ParkingMessage.enabled = true;
						}
						P_HUD.I.ParkingMessage.text = "Picking up " + timeLeft;
						if (pickUpTime <= 0) { 
								ResetPickUp ();
								PickUpItem (CurrentPickUp);
						}
				}
		}
	
		public void OnTriggerEnter (Collider hit)
		{
				if (hit.tag == "ObjectivePickUps") {
						isPickingUpItem = true;
						CurrentPickUp = hit.gameObject;
            
						
				}
		}

		/// <summary>
		/// Fires for any trigger left; the countdown starts again on the next entry.
		/// </summary>
		private void OnTriggerExit ()
		{
				ResetPickUp ();
				CurrentPickUp = null;
		}
	
		public void ObjectiveComplete ()
		{
				ParkingManager.I.ToggleParkingSpot ();
		}
		public void AfterObjectiveIsComplete ()
		{
				Debug.Log ("You picked everyone up");
		
		}
}
