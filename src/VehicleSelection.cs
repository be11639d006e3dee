/*
 * Drives the vehicle showroom. Awake turns each prefab into a display copy that does nothing,
 * restores unlock flags and stats from PlayerPrefs, and records the current index as the chosen
 * vehicle. NextVehicle and PreviousVehicle move the index with wrap-around, and SwitchVehicles
 * changes which copy sits at the starting position. It saves that vehicle and enables Play only
 * when the vehicle is unlocked. Stats and unlocks are keyed by each instance's name, and the shown
 * vehicle spins every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VehicleSelection : MonoBehaviour
{
    public UILabel PurchaseInfo;
    public UILabel ChosenVehicleLabel;
    public float infoDialogTimer;
    public int CurrentVehicleIndex;
    public Transform VehicleStartingPosition;
    public float VehicleRotationSpeed;
    public MonoBehaviour[] VehicleScripts;


    public GameObject CurrentVehicle;
    public GameObject StartingPosition;
    public Transform PoolLocation;

    /// <summary>
    ///  This is where all vehicles that will be chosen are held
    /// </summary>

    public GameObject[] AvailableVehicles;

    public List<GameObject> SelectableVehicles;

    void Awake()
    {
        SelectableVehicles = new List<GameObject>();
        for (int i = 0; i < AvailableVehicles.Length; i++)
        {
            GameObject g = Instantiate(AvailableVehicles[i]) as GameObject;
            // Disabling every script and making the Rigidbody kinematic keeps the display copy
            // from driving or falling; the Rotate component added afterwards stays enabled.
            foreach (var item in g.GetComponents<MonoBehaviour>())
            {
                item.enabled = false;
            }

            if (g.GetComponent<Rigidbody>())
            {
                g.GetComponent<Rigidbody>().isKinematic = true;

            }
            g.AddComponent<Rotate>();
            g.GetComponent<Rotate>().RotateYSpeed = 40;
            g.transform.position = PoolLocation.position;
            SelectableVehicles.Add(g);
        }
        // SceneSetUp must run before CheckInitialStats, which reads CurrentVehicle.name to decide
        // whether stats were ever saved.
        StartingPosition = GameObject.FindGameObjectWithTag("StartingPosition");
        SceneSetUp();
        LoadUnlockedVehicles();
        CheckInitialStats();
        SelectVehicle();


    }

    public void SaveAllVehicleStats()
    {
        foreach (GameObject v in SelectableVehicles)
        {
            // Each key is the instance name plus a stat word. Instantiate gives copies a "(Clone)"
            // suffix, which becomes part of every key.
            PlayerPrefs.SetInt(v.name + "speed", v.GetComponent<BaseVehicle>().Speed);
            PlayerPrefs.SetInt(v.name + "brakes", v.GetComponent<BaseVehicle>().Brakes);
            PlayerPrefs.SetInt(v.name + "handling", v.GetComponent<BaseVehicle>().Handling);

        }
    }

    public void LoadUnlockedVehicles()
    {
        foreach (GameObject v in SelectableVehicles)
        {

            // A vehicle counts as unlocked only when its key holds exactly 1. A missing key reads
            // as 0, so the vehicle stays locked.
            v.GetComponent<BaseVehicle>().IsUnlocked = PlayerPrefs.GetInt(v.name) == 1;
        }
    }

    public void CheckInitialStats()
    {
        
        // Only the current vehicle's speed key is checked. If it exists, all stats are loaded;
        // otherwise the current values are saved as first-run defaults.
        if(PlayerPrefs.HasKey(CurrentVehicle.name + "speed"))
        {
            Debug.Log("Loading Unlocked Vehicles");

            LoadVehicleStats();
        }
        else
        {
            SaveAllVehicleStats();
        }

    }

    public void LoadVehicleStats()
    {
        foreach (GameObject v in SelectableVehicles)
        {
            v.GetComponent<BaseVehicle>().SetSpeed(PlayerPrefs.GetInt(v.name + "speed"));
            v.GetComponent<BaseVehicle>().SetHandling(PlayerPrefs.GetInt(v.name + "handling"));
            v.GetComponent<BaseVehicle>().SetBrake(PlayerPrefs.GetInt(v.name + "brakes"));
        }
    }
    public void NextVehicle()
    {
        // Wraps forward: with three vehicles, index 2 becomes 0.
        if(CurrentVehicleIndex >= SelectableVehicles.Count -1)
        {
            CurrentVehicleIndex = 0;
        }
        else
        {
            CurrentVehicleIndex++;
        }
        SwitchVehicles();
    }

    public void PreviousVehicle()
    {
        // Wraps backward: with three vehicles, index 0 becomes 2.
        if(CurrentVehicleIndex <= 0)
        {
            CurrentVehicleIndex = SelectableVehicles.Count-1;
        }
        else
        {
            CurrentVehicleIndex--;
        }
        SwitchVehicles();
    }

    public void SwitchVehicles()
    {
        // The outgoing vehicle is parked at (100,100,100), not at PoolLocation, before the new one
        // is placed.
        CurrentVehicle.transform.position = new Vector3(100, 100, 100); 
        CurrentVehicle = SelectableVehicles[CurrentVehicleIndex];
       PlaceVehicleAtStartingPosition();

        // Browsing to a locked vehicle leaves the previously saved choice in place.
        if(CurrentVehicle.GetComponent<BaseVehicle>().IsUnlocked)
        {
            SelectVehicle();
            GuiManager.I.FadeInAShitTone(P_MenuScreen.PT, P_MenuScreen.I.lastTabClicked);
            P_VehicleSelection.I.PlayButton.SetState(UIButtonColor.State.Normal, true);
            P_VehicleSelection.I.PlayButton.GetComponent<BoxCollider>().enabled = true;
                }
        else
        {
            CheckShownPanels();
        }
        P_VehicleSelection.I.UpdateGUI();

    }

    public void SelectVehicle()
    {
        SaveChosenVehicle();
        ChosenVehicleLabel.text = "Chosen";
    }

    private void CheckShownPanels()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_VehicleSelection.PT);
        // Both the button state and its collider change, so a disabled Play button neither looks
        // clickable nor receives clicks.
        P_VehicleSelection.I.PlayButton.SetState(UIButtonColor.State.Disabled, true);
        P_VehicleSelection.I.PlayButton.GetComponent<BoxCollider>().enabled = false;
    }
    void Update()
    {
        RotateChosenVehicle();

    }

    public void RotateChosenVehicle()
    {
        // Turns at VehicleRotationSpeed degrees per second: at 30 with a 0.02 s frame, the vehicle
        // turns 0.6 degrees.
        CurrentVehicle.transform.Rotate(Vector3.up * VehicleRotationSpeed * Time.deltaTime);
    }

    public void PlaceVehicleAtStartingPosition()
    {
        CurrentVehicle.transform.position = StartingPosition.transform.position;
    }

    public void SceneSetUp()
    {
        CurrentVehicle = SelectableVehicles[0];
        PlaceVehicleAtStartingPosition();

    }

    public void SaveChosenVehicle()
    {
        PlayerPrefs.SetInt("ChosenVehicle", CurrentVehicleIndex);
    }


    /// <summary>
    /// Shows PurchaseInfo for infoDialogTimer seconds; it does nothing unless it is started through
    /// StartCoroutine.
    /// </summary>
    public IEnumerator VehicleCostTextNotifaction()
    {
        PurchaseInfo.enabled = true;
        yield return new WaitForSeconds(infoDialogTimer);
        PurchaseInfo.enabled = false;
    }


    public void MainMenu()
    {
        // Both scene names must be in the build settings for LoadLevel to find them.
        Application.LoadLevel("MainMenu");
    }
    public void PlayGame()
    {
        Application.LoadLevel("Setup");
    }







}
