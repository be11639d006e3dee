/*
 * Orbits the object around target while the right mouse button is held, and otherwise moves it
 * along its own forward axis with the scroll wheel, keeping its distance to target between zoomMin
 * and zoomMax.
 */
using UnityEngine;

[AddComponentMenu("Infinite Camera-Control/Mouse Orbit with zoom")]

public class MouseOrbitInfiniteRotateZoom : MonoBehaviour {
	
	public Transform target;
	public float distance;
	public Vector3 position;
	public float xSpeed = 12.0f;
	public float ySpeed = 12.0f;
	public float scrollSpeed = 10.0f;
	public float zoomMin = 1;
	public float zoomMax = 20;
	public bool isActivated;
	
	float x = 0.0f;
	float y = 0.0f;

	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;	
	}

	void LateUpdate ()
	{
		// Activate orbit.
		if (Input.GetMouseButtonDown(1)) isActivated = true;
		if (Input.GetMouseButtonUp(1)) isActivated = false;
	
		if (target && isActivated) {
			// Orbit position.
			x += Input.GetAxis("Mouse X") * xSpeed;
			y -= Input.GetAxis("Mouse Y") * ySpeed;
		
			// Rotating around the object's own up and right axes keeps the orbit relative to its
			// current facing rather than to world axes.
			transform.RotateAround (target.position, transform.up, x);
			transform.RotateAround (target.position, transform.right, y);
			// Clearing x and y after rotating means the next frame starts from zero and adds only
			// that frame's mouse movement.
			x = 0.0f; y = 0.0f;
		}
		
		// Scroll mouse wheel to zoom in-out.
		else if (target && Input.GetAxis ("Mouse ScrollWheel") != 0) {
		distance = Vector3.Distance (transform.position, target.position);
		// Example: distance 10, wheel 0.1 and scrollSpeed 10 give 10 - 1 = 9; a wheel of -2 would
		// give 30, clamped to zoomMax 20.
		distance = ZoomLimit(distance - Input.GetAxis ("Mouse ScrollWheel")*scrollSpeed, zoomMin, zoomMax);
		// Places the object distance units behind target along its current forward axis, keeping
		// its rotation unchanged.
		position = -transform.forward * distance + target.position;

		transform.position = position;
		}
	}
	/// <summary>
	/// Clamps dist into [min, max]; for example 0.5 with 1 and 20 returns 1, and 25 returns 20.
	/// </summary>
	public static float ZoomLimit(float dist,float min ,float max)
	{
		if (dist < min) dist = min;
		if (dist > max) dist = max;
		return dist;
	}
}
