/*
 * Decides when the player has parked at the end spot. Start finds the spot and sets the distance
 * and angle thresholds for the current parking type. SetObjective measures the distance, the angle
 * and the speed, then completes the objective, which flips IsParked and reports the level as
 * completed. The ToggleParkingSpot methods show or hide the spot's mesh, collider, map icon and
 * label. Start must run before SetObjective, and SwitchParkingRequired must run again after
 * CurrentParkingRequired changes.
 */
using UnityEngine;
using System.Linq;
using System;
using Object = UnityEngine.Object;

public class ParkingManager : ALRORIOSingleton<ParkingManager>, IObjective
{

    #region VARIABLES
    /// <summary>
    /// Only Normal has its own thresholds and its own check; Reverse and Timed both take the else
    /// branches in SwitchParkingRequired and SetObjective.
    /// </summary>
    public enum ParkingType
    {
        //Timed Being added so you don't need to be really specific, your
        //just quickly trying to find a spot and park.
        Reverse,
        Normal,
        Timed,
    }
    public GameObject ParkingSpot;
    /// <summary>
    /// Angle and distance hold the last values measured by SetObjective; the two thresholds are set
    /// by SwitchParkingRequired.
    /// </summary>
    public float _angle, _distance, _distThreshold, _angleThreshold;
    public bool IsParked;
    public string[] ReverseParkingMessages;
    public string[] NormalParkingMessages;

    public ParkingType CurrentParkingRequired;
    #endregion



    #region STARTING-UPDATE
    public void Start()
    {
        // The spot is found by name; SetObjective reads ParkingSpot without a check, so Parking
        // levels need an object called EndOfLevel.
        ParkingSpot = GameObject.Find("EndOfLevel");
        SwitchParkingRequired();
    }

    public void ObjectiveSetup()
    {
        ToggleParkingSpot();

    }
    #endregion


    #region FUNCTIONS
    public void SwitchParkingRequired()
    {
        if (CurrentParkingRequired == ParkingType.Normal)
        {
            // Normal parking: within 2 units and within 5 degrees of the spot's facing, in either
            // direction.
            _distThreshold = 2f;
            _angleThreshold = 5f;
        }
        else
        {
            _distThreshold = 2f;
            // Other types keep the 2 unit distance but use 175 degrees, which the else branch of
            // SetObjective reads.
            _angleThreshold = 175f;
        }
    }

    /// <summary>
    /// Shows the end spot only in Parking mode and only once no objective pickups remain, so it is
    /// hidden while any are left.
    /// </summary>
    public void ToggleParkingSpot()
    {
        if (GameManager.I.SelectedGameMode == GameManager.GameMode.Parking
            && ParkingSpot)
        {
            // The pickup count is read at call time, so the spot only changes when this method
            // runs again.
            if (PlayerController.I.GetComponent<ObjectivePickUp>().NumberOfPickUps <= 0)
            {
                ParkingSpot.GetComponent<MeshRenderer>().enabled = true;
                ParkingSpot.GetComponent<BoxCollider>().enabled = true;
                ParkingSpot.GetComponent<KGFMapIcon>().SetVisibility(true);
                ParkingSpot.GetComponentInChildren<UILabel>().enabled = true;
            }
            else
            {
                ParkingSpot.GetComponent<MeshRenderer>().enabled = false;
                ParkingSpot.GetComponent<BoxCollider>().enabled = false;
                ParkingSpot.GetComponent<KGFMapIcon>().SetVisibility(false);
                ParkingSpot.GetComponentInChildren<UILabel>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Sets the spot's renderer, collider, map icon and label straight to the given value without
    /// checking pickups, still only in Parking mode.
    /// </summary>
    public void ToggleParkingSpot(bool value)
    {
        if (GameManager.I.SelectedGameMode == GameManager.GameMode.Parking
            && ParkingSpot)
        {

            ParkingSpot.GetComponent<MeshRenderer>().enabled = value;
            ParkingSpot.GetComponent<BoxCollider>().enabled = value;
            ParkingSpot.GetComponent<KGFMapIcon>().SetVisibility(value);
            ParkingSpot.GetComponentInChildren<UILabel>().enabled = value;
        }
    }

    public void SetObjective()
    {
        // Once parked, later calls do nothing until Reset or ToggleParked clears IsParked, so the
        // level is completed only once.
        if (!IsParked)
        {
            if (LevelManager.I.CurrentLevelSettings.EndOfLevelType == LevelSettings.EndOfLevelTypes.Parking)
            {
                // Vector3.Angle gives 0 to 180 degrees, ignoring the side, so 0 means aligned and
                // 180 means facing the opposite way.
                _angle = Vector3.Angle(ParkingSpot.transform.forward, PlayerController.I.transform.forward);
                _distance = Vector3.Distance(PlayerController.I.transform.position, ParkingSpot.transform.position);

                if (CurrentParkingRequired == ParkingType.Normal)
                {
                    if (_distance < _distThreshold)
                    {

                        // Either facing counts: with a threshold of 5, an angle of 3 passes, and
                        // so does 178 because |178 - 180| = 2.
                        if (_angle < _angleThreshold
                            || Mathf.Abs(_angle - 180) < _angleThreshold)
                        {
                            // The car must be almost stopped, moving at less than 1 unit per
                            // second.
                            if (PlayerController.I.GetComponent<Rigidbody>().velocity.magnitude < 1)
                            {
                                ObjectiveComplete();
                            }
                        }



                    }
                }

                else
                {
                    // With the 175 threshold the first clause needs an angle below 175 and above
                    // 175, so it never holds. The second decides: the car must face the spot's
                    // back, within 5 degrees of 180.
                    if (_distance < _distThreshold && (( (_angle < _angleThreshold)
                            && (_angle > 175) )

                            || _angle > _angleThreshold) &&
                            (PlayerController.I.GetComponent<Rigidbody>().velocity.magnitude < 1))
                    {
                        ObjectiveComplete();




                    }
                }



            }

            else
            {
                // Levels whose end type is not Parking complete on the first call.
                ObjectiveComplete();
            }
        }
    }
    



    public void ToggleParked()
    {
        // This flips the flag rather than setting it, so a second call unparks.
        IsParked = !IsParked;
    }
    #endregion

    #region COMPLETING-THE-OBJECTIVE
    public void ObjectiveComplete()
    {
        // set variables
        ToggleParked();
        Debug.Log("We PArked so set the score");
         GameManager.I.LevelCompleted();

    }

    public void AfterObjectiveIsComplete()
    {
        // Checks the spot's visibility again against the pickups that remain.
        ToggleParkingSpot();

    }

    public void Reset()
    {
        // Only IsParked is cleared; the thresholds and the spot's visibility stay as they are.
        IsParked = false;
    }
    #endregion
}
