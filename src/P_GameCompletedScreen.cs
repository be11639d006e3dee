/*
 * Game-completed screen buttons; VehicleSelection and MainMenu each load their scene by name.
 */
using UnityEngine;

public class P_GameCompletedScreen : GuiALRORIO<P_GameCompletedScreen>
{

	public void VehicleSelection ()
	{

			Application.LoadLevel ("VehicleSelection-Lorridor");
	}

	public void MainMenu ()
	{
	
			Application.LoadLevel ("MainMenu");
	}
	public void FaceBook ()
	{
	
	}
	public void GiveCashForCompletingGame ()
	{

	}
	public void ShowGame ()
	{

	}
	public void FaceBookShare ()
	{

	}
	
}
