using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class UGHChartboost : MonoBehaviour {

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
