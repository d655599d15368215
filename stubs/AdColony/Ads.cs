// Stand-in for the AdColony SDK (3.x API): a service that is up. A requested interstitial is ready on the
// next frame; a shown ad opens, grants its reward and closes at once (a test may set Ads.TestSkips: the reward
// then reports success false, as for a skipped video).
using System;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType
	{
		AdColonyOrientationAll
	}

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class InterstitialAd
	{
		public string ZoneId;
		public bool Expired;
	}

	public static class Ads
	{
		public static bool TestSkips;
		public static event Action<InterstitialAd> OnRequestInterstitial, OnOpened, OnClosed, OnExpiring;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static event Action<string, string> OnCustomMessageReceived;

		public static void Configure(string appId, AppOptions options, params string[] zoneIds) {}

		public static void RequestInterstitialAd(string zoneId, AdOptions options)
		{
			Action deliver = null;
			deliver = () =>
			{
				Engine.FrameStarted -= deliver;
				OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
			};
			Engine.FrameStarted += deliver;
		}

		public static void ShowAd(InterstitialAd ad)
		{
			OnOpened?.Invoke(ad);
			OnRewardGranted?.Invoke(ad.ZoneId, !TestSkips, "reward", 1);
			OnClosed?.Invoke(ad);
		}
	}
}
