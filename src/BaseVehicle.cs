/*
 * Holds a vehicle's serialized current stats, their upper limits and per-stat upgrade costs, all
 * exposed read-only through properties. Only speed, handling and brakes can change after load,
 * through the three setters, while limits and costs come from serialized data and IsUnlocked is
 * written directly as a public field.
 */
using UnityEngine;

public abstract class BaseVehicle : MonoBehaviour
{
		
		[SerializeField]
		protected int _speed;
		[SerializeField]
		protected int _handling;
		[SerializeField]
		protected int _brakes;
		
		//max
		[SerializeField]
		protected int _maxSpeed;
		[SerializeField]
		protected int _maxBrakes;
		[SerializeField]
		protected int _maxHandling;
	
		//Cost for upgrade
		[SerializeField]
		protected int _speedCost;
		[SerializeField]
		protected int _handlingCost;
		[SerializeField]
		protected int _brakesCost;
	
		[SerializeField]
		protected int vehicleCost;
		
		[SerializeField]
		public bool IsUnlocked;
	
		//Property 
		public int Speed {
			get{ return _speed;}
		}
		public int Handling
		{ get{ return _handling;}}
		public int Brakes
		{ get{ return _brakes;}}
		public int MaxSpeed
		{ get{ return _maxSpeed;}}
		public int MaxBrakes
		{ get{ return _maxBrakes;}}
		public int MaxHandling
		{ get{ return _maxHandling;}}
	
		public int SpeedCost
		{ get{ return _speedCost;}}
		public int HandlingCost
		{ get{ return _handlingCost;}}
		public int BrakesCost
		{ get{ return _brakesCost;}}
	
		public int VehicleCost{get{return vehicleCost;}}

		//For loading Game
		public void SetSpeed (int speed)
		{
				// Values are stored as given; none of the setters clamps them to the Max fields.
				_speed = speed;
		}
		public void SetHandling (int handling)
		{

				_handling = handling;
		}
		
		public void SetBrake (int brake)
		{

				_brakes = brake;
		}
	
}
