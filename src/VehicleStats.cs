/*
 * Shows one vehicle's speed, brakes, handling, cost and lock state on HUD widgets that Awake finds
 * by scene path. The Add methods raise a stat and refresh its slider.
 */
using UnityEngine;

public class VehicleStats : MonoBehaviour {

    public float Speed;
    public float Brakes;
    public float Handling;
    public float CostOfVehicle;

    public UISlider SpeedSlider;
    public UISlider BrakesSlider;
    public UISlider HandlingSlider;
    public UISprite LockedSprite;
    public UILabel CostLabel;
    public GameObject BuyButton, VehicleSelectionButton;
    public bool VehicleUnlocked;


    public void Awake()
    {

        InitValues();
    }

    public void InitValues()
    {
        GetReferences();
        UpdateBrakeGUI();
        UpdateHandlingGUI();
        UpdateSpeedGUI();
        UpdateCostGUI();
        UpdateIsLockedGUI();
    }

    public void GetReferences()
    {
        // GameObject.Find with a path finds only active objects; if one is missing, the
        // GetComponent call that follows throws.
        SpeedSlider = GameObject.Find("UIRoot/HUD/Centre/Speed").GetComponent<UISlider>();
        BrakesSlider = GameObject.Find("UIRoot/HUD/Centre/Brakes").GetComponent<UISlider>();
        HandlingSlider = GameObject.Find("UIRoot/HUD/Centre/Handling").GetComponent<UISlider>();
        CostLabel = GameObject.Find("UIRoot/HUD/Centre/CostLabel").GetComponent<UILabel>();
        LockedSprite = GameObject.Find("UIRoot/HUD/Centre/LockedSprite").GetComponent<UISprite>();
        BuyButton = GameObject.Find("UIRoot/HUD/Centre/Buy");
        VehicleSelectionButton = GameObject.Find("UIRoot/HUD/Centre/SelectVehicle");
    }

    public void AddSpeed(int amount)
    {
        Speed += amount;
        UpdateSpeedGUI();

    }

    public void AddBrakes(int amount)
    {
        Brakes += amount;
        UpdateBrakeGUI();
    }

    public void AddHandling(int amount)
    {
        Handling += amount;
        UpdateHandlingGUI();
    }

    #region GUIUpdates
    public void UpdateSpeedGUI()
    {
        // Stats use a 0 to 100 scale and sliders take a fraction: Speed 75 sets the slider to
        // 0.75.
        SpeedSlider.value = Speed / 100;

    }

    public void UpdateBrakeGUI()
    {

        BrakesSlider.value = Brakes / 100;
    }

    public void UpdateHandlingGUI()
    {

        HandlingSlider.value = Handling / 100;
    }

    public void UpdateCostGUI()
    {

        // Cost and lock visuals are refreshed only here and in UpdateIsLockedGUI, and both are
        // called from InitValues. Changing VehicleUnlocked later means calling them again.
        if(VehicleUnlocked)
        {
            CostLabel.text = "Purchased";
        }
        else
        {
            CostLabel.text = "Cost $" + this.CostOfVehicle.ToString();
        }
        
    }

    public void UpdateIsLockedGUI()
    {
        LockedSprite.enabled = !VehicleUnlocked;
        // The collider, sprite and child label switch together, so a purchased vehicle's Buy
        // button is both hidden and unclickable.
        BuyButton.GetComponent<BoxCollider>().enabled = !VehicleUnlocked;
        BuyButton.GetComponent<UISprite>().enabled = !VehicleUnlocked;
        BuyButton.GetComponentInChildren<UILabel>().enabled = !VehicleUnlocked;
    }

    #endregion
}
