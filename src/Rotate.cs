/*
 * Spins the object each frame around its local X, Y and Z axes at the given degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
		public float RotateXSpeed;
		public float RotateYSpeed;
		public float RotateZSpeed;
	
		// Update is called once per frame
		private void Update ()
		{
				transform.Rotate (RotateXSpeed * Time.deltaTime, RotateYSpeed * Time.deltaTime, RotateZSpeed * Time.deltaTime);
		}
}
