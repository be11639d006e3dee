/*
 * Failure screen buttons: load the main menu or vehicle selection scene, show the level selection
 * panel, or restart the current level through P_LevelSelection.
 */
using UnityEngine;

public class P_FailureScreen : GuiALRORIO<P_FailureScreen> {

		
		public void MainMenu (){
			
				Application.LoadLevel ("MainMenu");
		}
		
		public void VehicleSelection (){

			Application.LoadLevel ("VehicleSelection-Lorridor");
		}
		
		public void LevelSelection (){
			
				PanelTween.ShowGuis(P_LevelSelection.PT);

		}
		
		public void Retry (){
			
				P_LevelSelection.I.ReloadLevel ();
			
		}
	
}
