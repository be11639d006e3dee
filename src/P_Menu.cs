using UnityEngine;

public class P_Menu : GuiALRORIO<P_Menu>
	{
	
			public void MainMenu ()
			{
					Application.LoadLevel ("MainMenu");
			}
	
			public void VehicleSelection ()
			{
					Application.LoadLevel ("VehicleSelection-Lorridor");
			}
	
			public void LevelSelection ()
			{
					PanelTween.ShowGuis (P_LevelSelection.PT);
			}
	
			public void ReturnToGame ()
			{
			
					// Shows the HUD and minimap again and gives the player input back.
					PanelTween.ShowGuis (P_HUD.PT);
					P_HUD.I.ToggleMiniMap (true);
					PlayerController.I.ToggleUserInput (true);
			}
	}
