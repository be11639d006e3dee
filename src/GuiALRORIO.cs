/*
 * Base for singleton GUI panels: Awake stores the object's PanelTween in the static PT, adding one
 * beside the UIPanel when missing, and makes it fully transparent; PT is static per closed type,
 * so each subclass T has its own.
 */
using UnityEngine;

public class GuiALRORIO<T> : ALRORIOSingleton<T> where T : GuiALRORIO<T>
{
	public static PanelTween PT {get; private set;}

	protected override void Awake ()
	{
		base.Awake ();
		PT = GetComponent<PanelTween>();
		
		if(PT == null)
		{
			UIPanel panel = GetComponent<UIPanel>();
			
			if(panel == null)
			{
				Debug.LogError(this.name + " does not have a UIPanel!");
			}
			
			PT = panel.gameObject.AddComponent<PanelTween>();
		}
		
		PT.SetAlpha(0);
	}
		
}
