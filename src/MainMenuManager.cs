/*
 * Main menu button handlers. StartGame reports gameplay start to JalbeRex, swaps the menu for the
 * loading screen, waits 1.5 seconds and then loads the vehicle selection scene; the other two open
 * their configured URLs.
 */
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
	
	public string MoreGamesURL;
	public string FaceBookURL;
	
	public GameObject LoadingScreenObject;
	public GameObject MainMenuObject;

	public void FaceBook ()
	{
		Application.OpenURL(FaceBookURL);		

	}
	public void StartGame ()
	{
			JalbeRex.I.GameplayStarted ();
			StartCoroutine (LoadingScreen ());

	}
	
	public IEnumerator LoadingScreen ()
	{

			LoadingScreenObject.SetActive (true);
			MainMenuObject.SetActive (false);
			yield return new WaitForSeconds (1.5f);

			Application.LoadLevel ("VehicleSelection-Lorridor");
	}
	
	public void MoreGames ()
	{
		
			Application.OpenURL (MoreGamesURL);

	}

}
