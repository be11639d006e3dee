/*
 * Walks a NavMeshAgent around a loop of waypoints. Awake takes the route parent from the nearest
 * UGHWayPointVisuals marker and starts at the waypoint closest to this object; Patrolling then
 * runs every frame, advances the index once close enough and re-targets the agent. Awake does not
 * rebuild waypoints, so the list must already hold at least one entry.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(NavMeshAgent))]
public class CivilianWayPoint : MonoBehaviour
{
		public Transform parent;
		public Transform newt;
		private NavMeshAgent nav;

		public List<Transform> waypoints;
		private int curWaypoint = 0;
		private int maxWaypoint;
		public float patrolSpeed = 2f;
		public float minWaypointDistance = 0.1f;
	
		private void Awake ()
		{

				nav = GetComponent<NavMeshAgent> ();
				SetParent ();
				FindClosestWayPoint ();
		}
	
		private void Update ()
		{
				Patrolling ();
		}

		public void SetWayPoints ()
		{
				waypoints.Clear ();
				waypoints.AddRange (parent.GetComponentsInChildren<Transform> ());
				// GetComponentsInChildren returns the parent's own Transform first, so removing
				// index 0 leaves only the child waypoints, nested ones included.
				waypoints.RemoveAt (0);
				waypoints.TrimExcess ();
		}
		public void SetParent ()
		{
				List<UGHWayPointVisuals> markers = new List<UGHWayPointVisuals> ();
				markers.AddRange (FindObjectsOfType<UGHWayPointVisuals> ()); 
				float closestPath = Mathf.Infinity;
				for (int i = 0; i < markers.Count; i++) {
						float dist = Vector3.Distance (transform.position, markers [i].transform.position);
						// With <=, a later marker at an equal distance wins the tie; with no
						// markers, parent keeps its previous value.
						if (dist <= closestPath) {
								closestPath = dist;
								parent = markers [i].transform.parent;
					
						}
				}
		}
		public void FindClosestWayPoint ()
		{
				float closestPath = Mathf.Infinity;
				for (int i = 0; i < waypoints.Count; i++) {
						float dist = Vector3.Distance (transform.position, waypoints [i].transform.position);
						if (dist <= closestPath) {
								closestPath = dist;
								curWaypoint = i;
					
						}
				}
		}
	
		public void Patrolling ()
		{
				nav.speed = patrolSpeed;
				Vector3 target = transform.position;
				target.y = 0;

				Vector3 wpt = waypoints [curWaypoint].position;
				wpt.y = 0;
				// Both y values are zeroed, so height is ignored: at (1,5,0) against a waypoint at
				// (1,0,0.05) the distance is 0.05, within the default 0.1.
				if (Vector3.Distance (target, wpt) <= minWaypointDistance) {
						Debug.Log (" CW " + curWaypoint + " MaxWP " + waypoints.Count);

						// Wraps after the last waypoint, e.g. index 2 of 3 goes back to 0.
						if (curWaypoint == waypoints.Count - 1) {
								curWaypoint = 0;
						} else {
								curWaypoint++;
						}
				}

				nav.SetDestination (waypoints [curWaypoint].position);
		}

}
