/*
 * Drives the vehicle selection screen for whichever vehicle VehicleSelectionSceneManager marks as
 * current. UpdateGUI refreshes the three stat bars, the price or purchased state, and the money
 * label. Buy, the upgrade methods and the speaker toggle change state and then refresh the screen.
 * Money is spent through Currency's static balance, saved with SaveAndLoadSystem, and reread from
 * PlayerPrefs for the label. StartGame and Home leave the screen by loading a scene by name.
 */
using UnityEngine;

public class P_VehicleSelection : GuiALRORIO<P_VehicleSelection>
{
    public AudioClip purchaseSound;
    public UISprite[] Speakers;
    /// <summary>
    /// Each slider shows the current stat, and its paired MaxLine shows that stat's cap, both
    /// divided by 100.
    /// </summary>
    [SerializeField] UISlider SpeedSlider, BrakesSlider, HandlingSlider;
    [SerializeField] UISlider SpeedMaxLine, BrakesMaxLine, HandlingMaxLine;
    [SerializeField] UISprite LockedSprite;
    [SerializeField] UILabel CostLabel;
    [SerializeField] GameObject BuyButton;
    [SerializeField] public UIButton PlayButton;
    [SerializeField] UILabel CurrentMoneyLabel;

    public void Start()
    {
        // Icons start in step with AudioListener.pause, which is global rather than tied to this
        // screen.
        foreach (UISprite speaker in Speakers)
        {
            speaker.spriteName = AudioListener.pause ? "soundOFF" : "soundON";
        }
    }

    public void PlayPurchaseSound()
    {
        AudioSource.PlayClipAtPoint(purchaseSound, transform.position);
    }
    public void UpdateSpeedGUI()
    {
        // Stats are on a 0 to 100 scale, so Speed 45 sets the bar to 0.45 and MaxSpeed 80 puts the
        // cap line at 0.8.
        SpeedSlider.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().Speed / 100f);
        SpeedMaxLine.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().MaxSpeed / 100f);

    }

    public void UpdateBrakeGUI()
    {
        BrakesSlider.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().Brakes / 100f);
        BrakesMaxLine.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().MaxBrakes / 100f);

    }

    public void UpdateHandlingGUI()
    {
        HandlingSlider.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().Handling / 100f);
        HandlingMaxLine.value = (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().MaxHandling / 100f);

    }

    public void ToggleSpeaker()
    {
        // Pausing AudioListener silences all game audio, not just this screen, and every speaker
        // icon is switched to match.
        AudioListener.pause = !AudioListener.pause;
        foreach (UISprite speaker in Speakers)
        {
            speaker.spriteName = AudioListener.pause ? "soundOFF" : "soundON";
        }
    }

    public void UpdateCostGUI()
    {
        // An unlocked vehicle hides the buy button and lock icon; a locked one shows both along
        // with its price, such as "Cost $1500".
        if (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().IsUnlocked == true)
        {
            CostLabel.text = "Purchased";
            BuyButton.SetActive(false);
            LockedSprite.enabled = false;
        }
        else
        {
            CostLabel.text = "Cost $" + VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().VehicleCost.ToString();
            BuyButton.SetActive(true);
            LockedSprite.enabled = true;
        }

    }

    public void LoadMoney()
    {
        // Overwrites the shared static balance with the stored MoneyAvailable value, or 0 if the
        // key is missing, so any unsaved change to Currency.CurrentMoney is dropped.
        Currency.CurrentMoney = PlayerPrefs.GetInt("MoneyAvailable");
        CurrentMoneyLabel.text = "$ " + Currency.CurrentMoney;
    }

    public void UpdateGUI()
    {
        UpdateSpeedGUI();
        UpdateBrakeGUI();
        UpdateHandlingGUI();
        UpdateCostGUI();
        LoadMoney();
    }

    public void StartGame()

    {
        // A locked vehicle cannot start; the call returns quietly and the scene stays.
        if (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>().IsUnlocked == false)
        {
            return;
        }

        Application.LoadLevel("SetUp");
    }

    public void Buy()
    {
        // BuyMe reports whether the purchase went through, and only then are the balance and the
        // unlocked flag saved, the flag keyed by the vehicle object's name.
        if (VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetInterface<IBuyable>().BuyMe())
        {
            SaveAndLoadSystem.SaveMoney(Currency.CurrentMoney);
            SaveAndLoadSystem.SaveUnlockedVehicles(VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.name, true);
            VehicleSelectionSceneManager.I.vehicleSelection.SwitchVehicles();
            PlayPurchaseSound();
            // Runs after SaveMoney because its LoadMoney replaces Currency.CurrentMoney with the
            // stored MoneyAvailable value.
            UpdateGUI();
        }
        else
        {
            // A failed purchase starts a notification coroutine on this component.
            StartCoroutine(VehicleSelectionSceneManager.I.vehicleSelection.VehicleCostTextNotifaction());
        }
    }

    /// <summary>
    /// The Upgrade tab's buttons: the current vehicle takes the upgrade, paid with that stat's
    /// cost, unless it is at its cap or the money is short; the new stat and the money are saved.
    /// </summary>
    public void UpgradeSpeed(int amount)
    {
        BaseVehicle vehicle = VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>();
        // The money check comes first, so with too little money the upgrade interface is never
        // called and the stat stays; a false from the interface call also skips the save and the
        // charge.
        if (Currency.CurrentMoney >= vehicle.SpeedCost && vehicle.gameObject.GetInterface<IUpgradeSpeed>().UpgradeSpeed(amount))
        {
            // The new stat is saved under the vehicle object's name before the charge.
            SaveAndLoadSystem.SaveVehicleSpeed(vehicle.name, vehicle.Speed);
            PayForUpgrade(vehicle.SpeedCost);
        }
    }

    public void UpgradeBrakes(int amount)
    {
        BaseVehicle vehicle = VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>();
        if (Currency.CurrentMoney >= vehicle.BrakesCost && vehicle.gameObject.GetInterface<IUpgradeBrakes>().UpgradeBrakes(amount))
        {
            SaveAndLoadSystem.SaveVehicleBrakes(vehicle.name, vehicle.Brakes);
            PayForUpgrade(vehicle.BrakesCost);
        }
    }

    public void UpgradeHandling(int amount)
    {
        BaseVehicle vehicle = VehicleSelectionSceneManager.I.vehicleSelection.CurrentVehicle.GetComponent<BaseVehicle>();
        if (Currency.CurrentMoney >= vehicle.HandlingCost && vehicle.gameObject.GetInterface<IUpgradeHandling>().UpgradeHandling(amount))
        {
            SaveAndLoadSystem.SaveVehicleHandling(vehicle.name, vehicle.Handling);
            PayForUpgrade(vehicle.HandlingCost);
        }
    }

    /// <summary>
    /// The callers have already checked the balance, so the subtraction is not guarded here; for
    /// example, 2000 minus a cost of 500 saves 1500, which UpdateGUI then reloads and shows.
    /// </summary>
    private void PayForUpgrade(int cost)
    {
        Currency.CurrentMoney -= cost;
        SaveAndLoadSystem.SaveMoney(Currency.CurrentMoney);
        UpdateGUI();
    }

    public void Store()
    {
        PanelTween.ShowGuis(P_Store.PT);
    }

    public void Home()
    {
        // Loads the MainMenu scene by name.
        Application.LoadLevel("MainMenu");


    }
}
