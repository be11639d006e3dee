using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Readies the scene for each level: the player's vehicle back at the start, and the traffic.
/// </summary>
public class LevelCreatorTool : ALRORIOSingleton<LevelCreatorTool>
{
	/// <summary>
	/// Where VehicleController spawns the player and where each level starts.
	/// </summary>
	public GameObject StartingPosition;
	public List<GameObject> TrafficAI;

	public void CreateNewLevel (LevelSettings settings)
	{
		// VehicleController tags the spawned vehicle PlayerParent.
		GameObject player = GameObject.FindGameObjectWithTag ("PlayerParent");
		player.transform.position = StartingPosition.transform.position;
		player.transform.rotation = StartingPosition.transform.rotation;
		ToggleTrafficAI (true);
	}

	public void ToggleTrafficAI (bool value)
	{
		foreach (GameObject traffic in TrafficAI) {
			traffic.SetActive (value);
		}
	}
}
