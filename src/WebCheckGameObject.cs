/*
 * Handles sponsor links in a web build: Awake copies the page host into DomainName when
 * CheckSiteURL is set, and Start finds objects tagged MoreGames and SponsorBranding. When the page
 * address contains an ignored domain, those buttons are hidden and most link clicks are blocked.
 * The link methods build tracking URLs from DomainName and GameName.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public class WebCheckGameObject : MonoBehaviour
{
	public string DomainName;
	public string GameName;
	public string[] DomainsToIgnore = {"id.net"};
	public bool CheckSiteURL;
	bool CanClick =  true;

	public GameObject[] MoreGames;
	public GameObject[] Scale;
	
	public void Awake ()
	{
		ResolvePageAddress ();
	}

	public void Start ()
	{
		
		// These lookups fill the arrays that DisableAllMoreGamesButtons walks, so they have to
		// come before CheckDomains.
		MoreGames = GameObject.FindGameObjectsWithTag ("MoreGames");
		Scale = GameObject.FindGameObjectsWithTag ("SponsorBranding");
		CheckDomains ();
	}

	public void CheckDomains ()
	{
		foreach (string domain in DomainsToIgnore) {
			// Contains is a case-sensitive substring test on the whole address, so a domain found
			// in the path or query also matches.
			if (Application.absoluteURL.Contains(domain)) {
				DisableAllMoreGamesButtons();
			}		
		}	
		
		foreach (string domain in DomainsToIgnore) {
			if (Application.absoluteURL.Contains(domain)) {
				// With CanClick false, ClickedPreLoader, ClickedMoreGames, ClickedLogo and
				// IdnetLink do nothing; FaceBook and ClickedGoogle still open their pages.
				CanClick = false;
			}		
		}
	}

	public void ResolvePageAddress ()
	{
		if (!CheckSiteURL)
			return;
		var uri = new System.Uri (Application.absoluteURL);
		SetPageAddress (uri.Host);
	}

	public void SetPageAddress (string address)
	{
		DomainName = address;	
	}

	public void ClickedPreLoader ()
	{
		if (!CanClick) {
			return;
		}

		// DomainName stays empty when CheckSiteURL is off, giving an empty utm_source; utm_medium
		// tells preloader clicks from menu-logo clicks.
		Application.OpenURL("http://www.arcade-portal.example/?utm_source="+ DomainName +"&utm_medium=g_preloader&utm_campaign=" + GameName);
	}

	public void ClickedMoreGames ()
	{
		if (!CanClick) {
			return;
		}

		JalbeRex.I.ClickedMoreGames ();
	}

	public void ClickedLogo ()
	{
		if (!CanClick) {
			return;
		}
		Application.OpenURL ("http://www.arcade-portal.example/?utm_source="+ DomainName +"&utm_medium=g_menulogo&utm_campaign=" + GameName);
	}

	public void FaceBook ()
	{
		Application.OpenURL ("https://www.facebook.com/pages/Arcade-Portal/000000000000000");
	}

	public void IdnetLink ()
	{
		if (!CanClick) {
			return;
		}

		Application.OpenURL ("http://www.id.net");
	}

	public void ClickedGoogle ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ArcadePortal");
	}

	public void DisableAllMoreGamesButtons ()
	{
		foreach (var item in MoreGames) {
			item.SetActive(false);
		}
		

	
		foreach (var item in Scale) {
		// Only objects carrying a UIButtonScale lose their scale effect; they stay active.
		if(item.GetComponent<UIButtonScale>() != null)
			item.GetComponent<UIButtonScale>().enabled = false;
		}
		

	}

}
