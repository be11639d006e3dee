/*
 * Every RefreshTimeSeconds, shows an interstitial or, when ShowInterstitial is false, turns the
 * banner on, through UGHAdNetwork.I.Ads, which the settings download has to have created.
 */
using UnityEngine;
using System.Collections;

public class UGHAdNetworkTest : MonoBehaviour
{
	public float RefreshTimeSeconds = 5;
	public bool ShowInterstitial = true;

	IEnumerator Start ()
	{
		while (true) 
		{
			yield return new WaitForSeconds(RefreshTimeSeconds);

			if(ShowInterstitial)
				UGHAdNetwork.I.Ads.ShowInterstitial();
			else
				UGHAdNetwork.I.Ads.ToggleBanner(true);


		}
	}
	
	private void LoadPostGameScreen()
	{
		UGHAdNetwork.I.Ads.ShowInterstitial();
	}

	private void GameOverScreen()
	{
		UGHAdNetwork.I.Ads.ShowInterstitial();
	}
}
