using System;

/// <summary>
/// One level's settings, set in the Inspector on LevelManager.
/// </summary>
[Serializable]
public class LevelSettings
{
	/// <summary>
	/// Parking: the player must park in the end spot (ParkingManager checks it while the player
	/// stays there). TriggerEnter: entering the end spot completes the level.
	/// </summary>
	public enum EndOfLevelTypes
	{
		Parking,
		TriggerEnter
	}

	/// <summary>
	/// Seconds to complete the level; 0 or less means the level is untimed.
	/// </summary>
	public float TimeToCompleteLevel;
	public string ActualLevelMessage;
	public EndOfLevelTypes EndOfLevelType;
	public MissileSettings Missiles = new MissileSettings ();

	[Serializable]
	public class MissileSettings
	{
		public float TimeBetweenMissiles;
	}
}
