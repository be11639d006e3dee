/*
 * Downloads a blacklist from FTPBlackListLocation at Start through ExternalLinkChecker;
 * CheckIsSiteBlocked, called separately, hides the minimap and shows the site-blocked window when
 * ExternalLinkChecker reports the page address as blocked.
 */
using UnityEngine;

public class GameProtection : ALRORIOSingleton<GameProtection>
{
	#region settings
	public string FTPBlackListLocation;
	#endregion settings


	#region init

	public GameProtection ()
	{

	}

	public void Start()
    {
        DownloadBlackList();
    }
	#endregion init

	public void DownloadBlackList()
	{
		ExternalLinkChecker.DownloadBlackList (this, FTPBlackListLocation);
	}

	public void CheckIsSiteBlocked()
	{
		if (ExternalLinkChecker.AbsoluteUrlIsBlocked()) {
			ShowMessageWindow();

			Debug.Log("This game is being played on a site for free");

		}
	}

	public void ShowMessageWindow()
	{
		P_HUD.I.ToggleMiniMap (false);
		PanelTween.ShowGuis (P_SiteBlockedWindow.PT);
	}
}
