using UnityEngine;

/// <summary>
/// Holds the settings of every level; the current one is the level P_LevelSelection is playing.
/// </summary>
public class LevelManager : ALRORIOSingleton<LevelManager>
{
	public LevelSettings[] Levels;

	public LevelSettings CurrentLevelSettings {
		get { return Levels [P_LevelSelection.I.CurrentActiveLevel]; }
	}
}
