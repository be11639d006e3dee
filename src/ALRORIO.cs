/*
 * Base behaviour that caches its own Transform in ThisT during Awake.
 */
using UnityEngine;

public class ALRORIO : MonoBehaviour
{
	[HideInInspector]
	public Transform ThisT;
	
	protected virtual void Awake ()
	{
			ThisT = transform;
	}
}
