/// <summary>
/// UGHAdNetwork's AppLovin network: its calls go to the AppLovin SDK.
/// </summary>
public class AppLovinAdNetwork : UGHAdNetwork.AdNetwork
{
	bool initialised;
	bool bannerShown;

	public override void Initialize ()
	{
		AppLovin.InitializeSdk ();
		initialised = true;
	}

	public override void ShowInterstitial ()
	{
		AppLovin.ShowInterstitial ();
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
			AppLovin.ShowAd ();
		else
			AppLovin.HideAd ();
	}

	public override bool RewardVideoReady
	{
		get { return AppLovin.IsIncentInterstitialReady (); }
	}

	public override void ShowRewardVideo ()
	{
		AppLovin.ShowRewardedInterstitial ();
	}
}
