/*
 * A singleton that holds eleven public feature switches, from traffic and fuel to minimap and ads,
 * for other code to read.
 */
using UnityEngine;

public class GameDesigner  : ALRORIOSingleton<GameDesigner>{
	
	public bool Traffic;
	public bool Fuel;
	public bool Health;
	public bool Timer;
	public bool Objects;
	public bool LevelMessages;
	public bool ParkingMessages;
	public bool MiniMap;
	public bool Pickups;
	public bool Objectives;
	public bool Ads;

}
