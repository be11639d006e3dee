/// <summary>
/// UGHAdNetwork's AdMob network: its calls go to the AdMob SDK.
/// </summary>
public class AdmobAdNetwork : UGHAdNetwork.AdNetwork
{
	bool initialised;
	bool bannerShown;

	public override void Initialize ()
	{
		AdmobAd.Instance ().Init (PublicationId);
		initialised = true;
	}

	public override void ShowInterstitial ()
	{
		AdmobAd.Instance ().LoadInterstitialAd ();
		AdmobAd.Instance ().ShowInterstitialAd ();
	}

	public override bool BannerReady
	{
		get { return initialised; }
	}

	/// <summary>
	/// Shows or hides the banner; with no value it switches it.
	/// </summary>
	public override void ToggleBanner (bool? show = null)
	{
		bannerShown = show ?? !bannerShown;
		if (bannerShown)
			AdmobAd.Instance ().ShowBannerAd ();
		else
			AdmobAd.Instance ().HideBannerAd ();
	}

	public override bool RewardVideoReady
	{
		get { return AdmobAd.Instance ().IsRewardedVideoReady (); }
	}

	public override void ShowRewardVideo ()
	{
		AdmobAd.Instance ().ShowRewardedVideo ();
	}
}
