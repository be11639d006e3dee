using UnityEngine;
using System.Collections;

using System.Collections.Generic;



	
/*

	   Usage:

	   1. Call DownloadBlackList(this, "url") and then when the download is complete, call IsBlocked("somesite") to see if the site is blocked
	        
	   2. Call AbsoluteUrlIsBlocked to see if the current website is blocked
	 

 */

    public static class ExternalLinkChecker
    {
	    

	    /// <summary>
	    /// Shape of the downloaded JSON: an object with a BlockedURLS string array.
	    /// </summary>
	    [SerializeField]
	    public class SiteSettings
	    {
		    public string[] BlockedURLS = new string[] { string.Empty, string.Empty, string.Empty };
	    }

	    public static SiteSettings Settings;

	   
	    /// <summary>
	    /// The coroutine runs on host, so it stops if host is destroyed or disabled.
	    /// </summary>
	    public static void DownloadBlackList(MonoBehaviour host, string FTPBlackListFileLocation)
        {
            host.StartCoroutine(CR_DownloadBlacklist(FTPBlackListFileLocation));
            
        }

	    private static IEnumerator CR_DownloadBlacklist(string dataUrl)
	    {

		    WWW data = new WWW(dataUrl);
		    yield return data;

		    if (!string.IsNullOrEmpty(data.error))
		    {
			    Debug.LogError("We got an error from the server");
			    // On a network error Settings stays as it was, null if never loaded.
			    yield break; //STOP DONT CONTINUE FURTHER
		    }
		

		    // Empty text is logged and leaves Settings as it was.
		    if (string.IsNullOrEmpty(data.text))
		    {
			    Debug.LogError("The data is null or empty");
			    yield break;
		    }

		    try
		    {
			    Debug.Log("Downloaded Successfully");
			    Settings = Newtonsoft.Json.JsonConvert.DeserializeObject<SiteSettings>(data.text);
			    Debug.Log(data.text);
		    }
		    catch (System.Exception e)
		    {
			    // Failure is rethrown inside the coroutine with the raw text attached.
			    throw new System.Exception("Failed to deserialize: " + data.text, e);
		    }


		    
	    }

	    public static bool IsBlocked(string currentHostedSite)
	    {

		    // Throws until a download has set Settings.
		    if (Settings == null)
		    {
			    throw new System.InvalidOperationException("MoreGamesSiteChecker data has not been downloaded yet. Call DownloadBlacklist before use.");
		    }

		    foreach (string blockedUrl in Settings.BlockedURLS)
		    {
                Debug.Log(blockedUrl);

			    // Empty entries are skipped; a match is any substring of the given site, so
			    // "abc.com" also blocks "sub.abc.com".
			    if (!string.IsNullOrEmpty(blockedUrl) && currentHostedSite.Contains(blockedUrl))
			    {
				    Debug.Log("This offending site is" + blockedUrl);
				    return true;
			    }
		    }
		    return false;
	    }  

	    public static bool AbsoluteUrlIsBlocked()
	    {

		    // Application.absoluteURL is the page address on web builds and is often empty
		    // elsewhere, which matches nothing.
		    return IsBlocked(Application.absoluteURL);
	    }

    }
