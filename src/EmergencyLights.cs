/*
 * Flashes pointLight1 and pointLight2 alternately, each lit for 0.2 seconds, from Start onward,
 * while ToggleLights stops or restarts the flashing and isLightsOn records which state it is in.
 */
using UnityEngine;
using System.Collections;

public class EmergencyLights : MonoBehaviour {

	public bool isLightsOn;
	public Light pointLight1;
	public Light pointLight2;
	public Light SpotLightRed;
	public Light SpotLightBlue;

	// Use this for initialization
	public void Start () {
		  StartCoroutine(Toggle(pointLight1, pointLight2));
	}

	IEnumerator Toggle(Light light,Light light2)
	{
    	isLightsOn = true;
    	light.enabled = false;
	    light2.enabled = true;
	    yield return new WaitForSeconds(.2f);
	    light2.enabled = false;
	    light.enabled = true;
	    yield return new WaitForSeconds(.2f);
	   
	   // Each pass starts a fresh coroutine instead of looping, so StopAllCoroutines in
	   // ToggleLights ends the chain and the lights keep whatever state the last pass had set.
	   StartCoroutine(Toggle(pointLight1, pointLight2));
	}

	public void ToggleLights()
	{
		if (isLightsOn) {
		    StopAllCoroutines();
			isLightsOn = false;
		} else {
			StartCoroutine(Toggle(pointLight1, pointLight2));
		}
	}

}
