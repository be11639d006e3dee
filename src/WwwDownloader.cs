/*
 * Starts, on the host MonoBehaviour, a coroutine that waits for a WWW request, then calls
 * completed on success or passes failed a WwwException on error; the work begins in the
 * constructor, so the new object itself need not be kept.
 */
using System;
using System.Collections;
using UnityEngine;

public class WwwDownloader
{
	public WwwDownloader(MonoBehaviour host, WWW www, Action<WWW> completed, Action<Exception> failed)
	{
		host.StartCoroutine(CR_Download(www, completed, failed));
	}

	private IEnumerator CR_Download(WWW www, Action<WWW> completed, Action<Exception> failed)
	{
		yield return www;

		try
		{
			if (!string.IsNullOrEmpty(www.error))
			{
				throw new WwwException(www);
			}

			// Exceptions from completed are caught as well and reported through failed like
			// request errors.
			completed(www);
		}
		catch (Exception e)
		{
			var wwwException = new WwwException(e);

			if(failed != null) failed(wwwException);
			else throw wwwException;
		}
	}
	
	public class WwwException : Exception 
	{
		public WwwException(WWW www, string message = "") : base (message + " - " + www.error) { }
		public WwwException(Exception inner) : base (string.Empty, inner) { }
	}

}
