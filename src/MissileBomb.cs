using UnityEngine;

/// <summary>
/// A missile that MissileAvoidance tracks; DestroyObjects removes it.
/// </summary>
public class MissileBomb : MonoBehaviour
{
	public void DestroyObjects ()
	{
		Destroy (gameObject);
	}
}
