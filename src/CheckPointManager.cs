/*
 * Unity component whose Start and Update callbacks have empty bodies, so attaching it adds no
 * behaviour.
 */
using UnityEngine;

public class CheckPointManager : MonoBehaviour
{
	void Start ()
    {

	}
	
	void Update ()
    {
	
	}
}
