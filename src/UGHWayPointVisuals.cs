/*
 * Draws editor gizmos for a waypoint: a yellow wire sphere of Radius, plus a line to NextWayPoint
 * when it is set.
 */
using UnityEngine;


public class UGHWayPointVisuals : MonoBehaviour
{
	
	
	public float Radius;
	public Transform NextWayPoint;
	
	private void OnDrawGizmos ()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, Radius);
		
		if (NextWayPoint == null)
			return;
		Gizmos.DrawLine (transform.position, NextWayPoint.position);
	}
	
}
