using UnityEngine;

using System.Collections.Generic;
using UnityStandardAssets.Utility;
public class VehicleController : MonoBehaviour
{
    public KGFMapSystem kgf;
    public bool DebugMode;
    public List<GameObject> AvailableVehicles;
    public GameObject Player;

    public int SavedChosenVehicle;

    public void Start()
    {
        LoadVehicle();
        CreateVehicle();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            DestroyImmediate(Player);
            CreateVehicle();
        }
    }


    public void LoadVehicle()
    {
        // Reads the index saved by VehicleSelection.SaveChosenVehicle. An unset key gives 0, and
        // the value must be a valid index into AvailableVehicles.
        SavedChosenVehicle = PlayerPrefs.GetInt("ChosenVehicle");

        if (DebugMode)
        {
            Debug.Log(SavedChosenVehicle);
        }
    }

    public void CreateVehicle()
    {
        Player = (GameObject)Instantiate(AvailableVehicles[SavedChosenVehicle], LevelCreatorTool.I.StartingPosition.transform.position, Quaternion.identity);
        Player.tag = "PlayerParent";


        Camera.main.GetComponent<SmoothFollow>().target = Player.transform;
        GetComponent<MobileInputManager>().cc = GameObject.FindObjectOfType<MobileInputGet>();
        KGFAccessor.GetObject<KGFMapSystem>().SetTarget(Player);
    }
}
