/*
 * Runs a developer console: the Delete key shows or hides a text field, and while it is shown,
 * pressing Return runs the typed command. DebugTimer limits this to one run per 0.2 seconds.
 */
using UnityEngine;

public class DebugConsole : MonoBehaviour 
{

	public string stringToEdit = "Hello World";
	public bool ShowDeveloperConsole;
	private float timeToNextKey = 0.2f;
	private float lastKeyPress;
	private bool canFireKey;


    public void Update()
    {

        if(Input.GetKeyDown(KeyCode.Delete))
        {
            ShowDeveloperConsole = !ShowDeveloperConsole;
        }
    }

	void OnGUI()
	{
		if(ShowDeveloperConsole)
		{

			Event e = Event.current;

			// OnGUI can receive several events per frame, so this check may pass more than once
			// for one press. DebugTimer stops a held or repeated Return from firing the command
			// more than once per window.
			if (e.keyCode == KeyCode.Return)
			{

				DebugTimer();

				if (canFireKey)
				{

					switch (stringToEdit)
					{

						case "AddMoney":
							AddMoney50K();
							break;

						case "ResetFuel":
							ResetFuel();
							break;

                        case "InfiniteFuel":
                            InfiniteFuel();
                            break;
						default:
							Debug.Log ("No Such Comand");
							break;
					}	
				}
			}

			stringToEdit = GUI.TextField(new Rect(10, 10, 200, 20), stringToEdit, 25);
		}
	}

	public void DebugTimer ()
	{

		// Example: after a press at 5.0 s with the 0.2 s gap, the next press fires only once
		// Time.time passes 5.2.
		if(Time.time > timeToNextKey + lastKeyPress)
		{
			lastKeyPress = Time.time;
			canFireKey = true;
			
		}
		else
		{
			canFireKey = false;
		}	
	}

	private void AddMoney50K()
	{
		Currency.AddMoney(50000);
	}

	private void ResetFuel()
	{

		PlayerController.I.GetComponent<Fuel>().ResetFuel();

	}

    private void InfiniteFuel()
    {

        PlayerController.I.GetComponent<Fuel>().InfiniteFuel =! PlayerController.I.GetComponent<Fuel>().InfiniteFuel;
    }
	
}
