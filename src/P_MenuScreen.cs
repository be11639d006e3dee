using UnityEngine;

/// <summary>
/// The showroom's tabs. lastTabClicked is faded back in when an unlocked vehicle is chosen.
/// </summary>
public class P_MenuScreen : GuiALRORIO<P_MenuScreen>
{
	public PanelTween UpgradePanel;
	public PanelTween lastTabClicked;

	public void UpgradeTab ()
	{
		lastTabClicked = UpgradePanel;
		UpgradePanel.FadePanelIn ();
	}
}
