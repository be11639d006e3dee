/*
 * Downloads ad settings JSON from URL at Start and, when ads are enabled, picks one network by
 * weighted random choice over the positive priorities, then creates and initializes its AdNetwork.
 * Initialize stores the settings and copies NetworkPriorities into Choices, and DecideAdNetwork
 * filters and draws from Choices, so it needs a finished Initialize. AdNetwork is the abstract
 * base for concrete networks, and UGHAdNetworkSettings is the shape the JSON is read into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;

public class UGHAdNetwork : ALRORIOSingleton<UGHAdNetwork>
{
	#region constants

	public string URL = 
		"http://arcade-portal.example/admins/gameadverts/UGHAdNetwork/UGHAdNetwork%20-%20Global%20Settings.json";

	/// <summary>
	/// These names are compared to AdNetworkPriority.Network with exact, case-sensitive string
	/// equality.
	/// </summary>
	public const string ADMOB = "ADMOB";
	public const string CHARTBOOST = "CHARTBOOST";
	public const string APPLOVIN = "APPLOVIN";
	public const string UNITYADS = "UNITYADS";
	public const string AIRPUSH = "AIRPUSH";

	#endregion
	#region state

	public bool CanShowAds { get; private set; }
	public bool EnableAds { get; set; }

	public AdNetwork Ads;

	private UGHAdNetworkSettings _settings;
	/// <summary>
	/// DecideAdNetwork replaces this list with its filtered copy, so later calls draw only from
	/// networks with a positive priority.
	/// </summary>
	public List<UGHAdNetworkSettings.AdNetworkPriority> Choices;
	private JsonWwwDownloader _jsonWwwDownloader = new JsonWwwDownloader();

	#endregion

	/// <summary>
	/// Loads the settings; when they enable ads, Ads is the network DecideAdNetwork picks, or stays
	/// null for a network the game has no class for.
	/// </summary>
	public void Start()
	{
		Initialize(() =>
		{
			if (!_settings.AdsEnabled)
				return;
			UGHAdNetworkSettings.AdNetworkPriority pick = DecideAdNetwork();
			if (pick != null && pick.Network == ADMOB)
				Ads = new AdmobAdNetwork();
			else if (pick != null && pick.Network == APPLOVIN)
				Ads = new AppLovinAdNetwork();
			if (Ads != null)
				Ads.Initialize();
		}, null);
	}

	public void Initialize(Action loadComplete, Action<Exception> loadFailed)
	{
		// Both callbacks run from a coroutine started on this object, once the download finishes.
		_jsonWwwDownloader.Download<UGHAdNetworkSettings>(this, URL,
		                                                  (settings, www) =>
		                                                  {

				try {
					_settings = settings;

					// With ads disabled Choices stays unset, yet loadComplete is still called,
					// which Start handles by returning early.
					if (!_settings.AdsEnabled) {
						Debug.Log ("UGHAdNetwork ADS DISABLED.");
						loadComplete ();
						return;
					}

					// A JSON file without NetworkPriorities makes ToList throw
					// ArgumentNullException, which the catch below passes on.
					Choices = settings.NetworkPriorities.ToList ();

					loadComplete ();
				} catch(Exception e) {
					// When loadFailed is null, as from Start, the rethrow reaches
					// JsonWwwDownloader's catch and comes out as a JSON parse error.
					if(loadFailed != null)
						loadFailed(e);
					else
						throw;
				}
		}, loadFailed);
	}

	public UGHAdNetworkSettings.AdNetworkPriority DecideAdNetwork()
	{
		if (Choices == null || Choices.Count == 0) {
			throw new Exception("No ad networks loaded.");
		}

		// Drops zero and negative priorities, including the default of -1 given to entries whose
		// JSON omits Priority.
		Choices = Choices.Where (choice => choice.Priority > 0).ToList ();

		if (Choices.Count == 0) {
			Debug.Log("No ad networks with a priority greater than zero.");
			CanShowAds = false;
			return null;
		}

		// Example: ADMOB at 1 and APPLOVIN at 3 pick APPLOVIN about three times in four.
		return Choices.Rand(adNetworkPriority => adNetworkPriority.Priority);
	}

	public abstract class AdNetwork
	{
		public string PublicationId = string.Empty;
		/// <summary>
		/// Two empty units exist by default, so an AdNetwork has AdUnits before any values are
		/// assigned.
		/// </summary>
		public AdUnit[] AdUnits = { new AdUnit (), new AdUnit () };

		[Serializable] public class AdUnit
		{
			public string Name = string.Empty;
			public string AndroidId = string.Empty;
			public string IosId = string.Empty;
			public string WindowsPhoneId = string.Empty;
		}
		
		public abstract void Initialize ();
		public abstract void ShowInterstitial ();
		public abstract bool BannerReady { get; }
		public abstract void ToggleBanner (bool? show = null);
		public abstract bool RewardVideoReady { get; }
		public abstract void ShowRewardVideo ();

		/// <summary>
		/// Valid only when PublicationId holds text.
		/// </summary>
		public bool IsValid()
		{
			return !string.IsNullOrEmpty(PublicationId);
		}

	}

	public class UGHAdNetworkSettings
	{
		private int _settingsRefreshInterval;

		public int SettingsRefreshInterval
		{
			get { return _settingsRefreshInterval; }
			// Values below 1, such as 0 or a negative number from the JSON, are stored as 1.
			set { _settingsRefreshInterval = Mathf.Clamp(value, 1, int.MaxValue); }
		}

		public bool AdsEnabled;

		public AdNetworkPriority[] NetworkPriorities;

		public class AdNetworkPriority
		{
			/// <summary>
			/// These defaults stand when the JSON omits the field; the -1 priority keeps such an
			/// entry out of DecideAdNetwork.
			/// </summary>
			public string Network = "Unknown AdNetworkPriority";
			public float Priority = -1;
		}
	}
}
