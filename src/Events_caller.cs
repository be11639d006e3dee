using UnityEngine;


public class Events_caller : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				// Needs an object named "Event_Tracer" with an Event_tracer component, else Start
				// throws.
				Event_tracer trace = GameObject.Find ("Event_Tracer").GetComponent<Event_tracer> ();
				trace.MoreGames ();
				trace.GameStart ();
				trace.Gameended ();
				trace.LevelComplete ();
				trace.LevelFailed ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
