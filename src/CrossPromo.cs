using System;
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Downloads a list of cross-promotion adverts and rotates their images on the UI textures.
/// </summary>
public class CrossPromo : MonoBehaviour
{
    public string Url_IOS;
    public string Url_Android;
    public string Url_Web;

    public int TimeToNextAd;
    public Advert[] Adverts;
    public UITexture[] ImageTexture;
	
	public int CurrentAdvertIndex = 0;
    /// <summary>
    /// NextAdvert wraps to index 0 after the last advert.
    /// </summary>
    public Advert CurrentAdvert { get { return Adverts[CurrentAdvertIndex]; }}
    public Advert NextAdvert { get { return  Adverts[Cycle(CurrentAdvertIndex, Adverts.Length)];}}

    public void ClickedCrossPromoLink()
    {
        Application.OpenURL(CurrentAdvert.UrlLink);
    }

	public IEnumerator  Start()
	{
		// Textures start hidden until an advert image has loaded.
		UpdateNguiAdvert (null);
		
#if UNITY_IOS
		var www = new WWW(Url_IOS);
#elif UNITY_WEBGL || UNITY_WEBPLAYER
		var www = new WWW(Url_Web);
#else
		var www = new WWW(Url_Android);
#endif
		yield return www;

		this.Adverts = new JsonSerializerWrapper().DeserializeFromString<Advert[]>(www.text);
		if (Adverts == null || Adverts.Length == 0) yield break;
    
		// A random starting advert spreads impressions across the list.
		CurrentAdvertIndex = UnityEngine.Random.Range(0,Adverts.Length);

		this.StartCoroutine (CR_ShowAdverts ());
	}

	private IEnumerator CR_ShowAdverts()
	{
		while (true) 
		{
			// Rotation pauses, checking every 10 seconds, while the HUD panel is visible.
			while(P_HUD.PT.IsVisible)
				yield return new WaitForSeconds(10f);

			NextAdvert.DownloadAdImage (this,
		                             (www) => 
		                             { 
				                        UpdateNguiAdvert(www);

										if(www == null)
										{
											Debug.Log("AdvertSpecs disabled");
											return;
										}

										// The index only advances on a successful download, so a
										// failing image is retried next cycle.
										CurrentAdvertIndex = Cycle(CurrentAdvertIndex, Adverts.Length);
									}
			);

			yield return new WaitForSeconds(TimeToNextAd);
		}
	}

    /// <summary>
    /// Example: index 2 with length 3 returns 0; index 0 returns 1.
    /// </summary>
    private int Cycle(int currentAdvertIndex, int arrayLength)
    {
        if ((currentAdvertIndex += 1) >= arrayLength)
        {
            return 0;
        }

        return currentAdvertIndex;
    }

    void UpdateNguiAdvert(WWW www)
	{
		var showAd = www != null && www.texture != null;
		foreach (UITexture texture in ImageTexture) 
		{
			texture.gameObject.SetActive (showAd);

			// The previous texture is destroyed before replacement so downloaded images do not
			// pile up in memory.
			if(texture.mainTexture != null)
				GameObject.DestroyImmediate(texture.mainTexture, true);

			if(showAd)
			{
				texture.mainTexture = www.texture;
			}
		}

    	Resources.UnloadUnusedAssets();
	}

    /// <summary>
    /// One advert as described by the server JSON: image address and click-through link.
    /// </summary>
    public class Advert
    {
        public string ImageLink;
        public string UrlLink;

        public void DownloadAdImage(MonoBehaviour monoBehaviour, Action<WWW> advertReady)
        {
           monoBehaviour.StartCoroutine(CR_DownloadAdImage(advertReady));
        }

        private IEnumerator CR_DownloadAdImage(Action<WWW> advertReady)
        {
            var www = new WWW(ImageLink);
            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
				advertReady(null); // disable ad
                yield break;
            }

			www.texture.name += " AdvertSpecs Ad: " + ImageLink;

            // Images 8 pixels wide or less, or adverts without a link, lose their texture, so
            // UpdateNguiAdvert sees a null texture and hides the ad.
            if (www.texture.width > 8 && !string.IsNullOrEmpty(UrlLink))
			{
                advertReady(www);
			}
            else
            {
				GameObject.DestroyImmediate(www.texture);	
				advertReady(www);
            }
        }
    }


}
