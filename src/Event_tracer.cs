/*
 * Keeps one Unity object alive across scene loads and gives it public methods that each only write
 * a fixed message to the Unity console.
 */
using UnityEngine;

public class Event_tracer : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Without this call, the object would be destroyed when a new scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MoreGames() {
        Debug.Log("More Games");
    }

    public void GameStart() {
        Debug.Log("Game Started");

    }

    public void Gameended() {
        Debug.Log("Game Ended");

    }

    public void LevelComplete() {
        Debug.Log("Level Complete");


    }

    public void LevelFailed() {
        Debug.Log("Level Failed");


    }
}
