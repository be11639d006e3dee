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
					PanelTween.ShowGuis (new PanelTween[]{GuiALRORIO<P_LevelSelection>.PT});
			}
	
			public void ReturnToGame ()
			{
			
					// Shows the HUD and minimap again and gives the player input back.
					PanelTween.ShowGuis (new PanelTween[]{GuiALRORIO<P_HUD>.PT});
					ALRORIOSingleton<P_HUD>.I.ToggleMiniMap (true);
					ALRORIOSingleton<PlayerController>.I.ToggleUserInput (true);
			}
	}
