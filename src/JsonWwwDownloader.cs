/*
 * Downloads a URL through WwwDownloader, deserializes the body to T with Newtonsoft JSON and hands
 * the object and the WWW to completed; request errors and parse errors both reach failed as
 * JsonWwwException, or are thrown when failed is null.
 */
using System;
using UnityEngine;

public class JsonWwwDownloader
{
	public void Download<T>(MonoBehaviour host, string url, Action<T, WWW> completed, Action<Exception> failed)
	{
		new WwwDownloader(host, new WWW(url), 
		                  (www) =>
		                  {
			
								// This throw happens inside WwwDownloader's try, so an empty body
								// reaches the second lambda wrapped in a WwwException and then in
								// a JsonWwwException with an empty message.
								if (string.IsNullOrEmpty(www.text)) throw new JsonWwwException("Json file on server empty!");

								try
								{
									var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(www.text);

									// Exceptions thrown by completed itself are caught below too
									// and reported as JSON parse errors.
									completed(obj, www);
								}
								catch (Exception e)
								{
									// The message carries the whole response text, which can be
									// long for large bodies.
									var exception = new JsonWwwException("Json Parse Error: Is this JSON correct?: " + www.text, e);

									if(failed != null) failed(exception);
									else throw exception;
								}
			
		                  },
		                  (exception) =>
		                  {
								var json = new JsonWwwException(string.Empty, exception);
								if (failed != null) failed(json);
								else throw json;
						
						});
	}

	public class JsonWwwException : Exception 
	{
		public JsonWwwException(string message = "") : base(message) {}
		public JsonWwwException(string message, Exception inner) : base (message, inner) { }
	}

}
