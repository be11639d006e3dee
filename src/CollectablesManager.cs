/*
 * Unity component with empty Start and Update callbacks, so on an object it does nothing each
 * frame.
 */
using UnityEngine;

public class CollectablesManager : MonoBehaviour
{
	void Start () 
    {
	
	}
	
	void Update () 
    {	
	}
}
