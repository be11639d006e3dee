/*
 * Turns a turret toward targetDir with a per-frame Slerp while GotTarget is set. CheckAngle clears
 * GotTarget once within 5 degrees and calls RandomRotation after a random wait.
 */
using UnityEngine;
using System.Collections;

public class FuryArmyRoadMadness : MonoBehaviour
{
	public GameObject Turret;
	public float speed;
	public bool GotTarget;
	public Quaternion targetDir;
	
	
	public void Start ()
	{
	
			RandomRotation ();
	}
	
	
	public void RandomRotation ()
	{
		
	}
	
	
	public void RotateTo ()
	{
		Turret.transform.rotation = Quaternion.Slerp (Turret.transform.rotation, targetDir, Time.deltaTime * speed);
	}

	public void CheckAngle ()
	{
		var angle = Vector3.Angle (targetDir * Vector3.forward, Turret.transform.forward);

		Debug.Log (angle);

		if (angle <= 5) {
			GotTarget = false;
			StartCoroutine (CR_WaitForTurret ());
		}	
			
	}
	
	public IEnumerator CR_WaitForTurret ()
	{
			// Integer Random.Range excludes its upper bound, so the wait is 5 to 9 whole seconds.
			yield return new WaitForSeconds (Random.Range (5, 10));
			RandomRotation ();
	}
	public void Update ()
	{
			if (GotTarget) {
					RotateTo ();
			}
	}
}
