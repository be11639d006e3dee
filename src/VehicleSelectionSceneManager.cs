/*
 * Sets up the vehicle selection screen on Start: shows its panels, opens the upgrade tab, marks
 * the current vehicle unlocked, checks the starting money and caps the frame rate at 30.
 */
using UnityEngine;

public class VehicleSelectionSceneManager : ALRORIOSingleton<VehicleSelectionSceneManager>
{



    public VehicleSelection vehicleSelection;

	// Use this for initialization
	public void Start()
    {

        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_VehicleSelection.PT,
       P_MenuScreen.PT);
        P_MenuScreen.I.UpgradeTab();

        // The selected vehicle is unlocked every time this scene starts.
        vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().IsUnlocked = true;
        Currency.CheckInitialCurrency();
        SaveAndLoadSystem.LoadMoney();
        P_VehicleSelection.I.UpdateGUI();

        Application.targetFrameRate = 30;
    }
}
