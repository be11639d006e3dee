/*
 * Scene-wide holder of the main scene's panel objects; SwitchMenu activates one panel and
 * deactivates another.
 */
using UnityEngine;

public class GUIManagerMainScene : MonoBehaviour {
	
	private static GUIManagerMainScene _instance;
	
	public static GUIManagerMainScene I {
		get {
			// Searches the scene on first access and caches the result; if none exists it stays
			// null and searches again next time.
			if( _instance == null) {
				_instance = FindObjectOfType<GUIManagerMainScene>();
			}
			return _instance;		
		}
	}
	
	public GameObject Menu;
	public GameObject SuccessScreen;
	public GameObject LoadingScreen;
	public GameObject Hud;
	public GameObject LevelSelection;
	public GameObject FailureScreen;
	public GameObject PreviousPanel;
	
	public void SwitchMenu(GameObject menuToFadeIn, GameObject menuToFadeOut){
		
		menuToFadeIn.SetActive (true);
		menuToFadeOut.SetActive (false);
	}
}
