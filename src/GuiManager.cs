/*
 * Keeps a stack of panel groups for back navigation: PanelsToGoBackToLater pushes a group, and
 * GoBack fades out every PanelTween in the scene, then fades in the most recently pushed group and
 * pops it. All fades take 0.7 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuiManager : ALRORIOSingleton<GuiManager>
{
	public GuiManager()
	{
		
	}
	
	public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();
	
	public void GoBack()
	{
		// An empty stack makes GoBack do nothing, leaving the current panels as they are.
		if (LastWindows.Count <= 0) {
			return;
		}
		UnityEngine.Object[] panelTweens = GameObject.FindObjectsOfType (typeof(PanelTween));
		foreach (PanelTween panel in panelTweens) {
			panel.FadePanelOut(.7f);
		}
				
		// The last list is the top of the stack; panels fading in here were also told to fade out
		// by the loop above, and the later call comes after it.
		foreach (var oldPanel in LastWindows[LastWindows.Count-1]) {
			oldPanel.FadePanelIn(.7f);
		}

		LastWindows.RemoveAt (LastWindows.Count-1);
	}
	
	
	public void PanelsToGoBackToLater (params PanelTween[] panelTween)
	{
		LastWindows.Add (panelTween.ToList ());
	}
	
	public void FadeInAShitTone(params PanelTween[] panels)
	{
		foreach (var panel in panels) {
			panel.FadePanelIn(.7f);
		}
	}
	
	public void FadeOutAShitTone(params PanelTween[] panels)
	{
		foreach (var panel in panels) {
			panel.FadePanelOut(.7f);
		}
	}
	
	public void FadeOutAll ()
	{
		foreach (PanelTween panel in GameObject.FindObjectsOfType (typeof(PanelTween)).Cast<PanelTween> ()) {
			panel.FadePanelOut(.7f);
		}
	}
}
