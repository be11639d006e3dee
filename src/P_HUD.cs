/*
 * In-game HUD: sliders for health, boost and fuel, labels for the timer, parking messages and
 * money, and minimap objects. When FuelInUpdate is set, Update refreshes the fuel slider from the
 * player's Fuel component each frame. HudMenu shows the pause menu panel, hides the minimap and
 * turns player input off.
 */
using UnityEngine;
using System.Collections;

public class P_HUD : GuiALRORIO<P_HUD>
{
	public UISlider Slider_Health;
	public UISlider Slider_Boost;
	public UISlider Slider_Fuel;
	
	public UILabel TimerLabel;
	public UILabel ParkingMessage;
	
	//bottom left
	public UILabel MoneyLabel;
	
	public GameObject[] MiniMap;
	public bool TimerInUpdate;
	public bool FuelInUpdate;
	
	public void Start ()
	{
			ToggleMiniMap (false);

			MoneyLabel.text = "$ "+ Currency.CurrentMoney.ToString ();
	}
	
	public void UpdateFuelSlider (float amount)
	{	
			Slider_Fuel.value = amount;
	}
	
	public void UpdateBoostSlider (float amount)
	{
	
			Slider_Boost.value = amount;
	}
	
	public void UpdateHealthSlider (float amount)
	{
	
			Slider_Health.value = amount;
	}
	/// <summary>
	/// This is being used for the level objective!
	/// </summary>
	public IEnumerator ShowParkingMessage ()
	{
			ParkingMessage.enabled = true;
			// Must be run through StartCoroutine for the 4-second wait to happen before the
			// message is hidden again.
			ParkingMessage.text = LevelManager.I.CurrentLevelSettings.ActualLevelMessage;
			yield return new WaitForSeconds (4f);
			ParkingMessage.enabled = false;
	}
	
	public void ToggleMiniMap (bool IsEnabled)
	{
		
			foreach (var cam in MiniMap) {
					cam.SetActive (IsEnabled);
			}
	}
	
	public void ToggleFuelBar (bool value)
	{
			Slider_Fuel.gameObject.SetActive (value);
	}

	public void UpdateTimerLabel ()
	{
			
	}
	public void HudMenu ()
	{
			PanelTween.ShowGuis (P_Menu.PT);
			ToggleMiniMap (false);
			PlayerController.I.ToggleUserInput (false);
	}
	
	public void Update ()
	{
			if (TimerInUpdate) {
					UpdateTimerLabel ();
			}
			if(FuelInUpdate){
			
			// Divides RemainingFuel by 100 for the slider, e.g. 45 fuel sets the value to 0.45.
			UpdateFuelSlider(PlayerController.I.GetComponent<Fuel>().RemainingFuel/100);
		}
	}
}
