// Stand-ins for the AdMob (GoogleMobileAds) and Chartboost ad plug-ins: no ad server here, so no ad ever loads and each call only writes what it was asked.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public bool IsLoaded() { return false; }
		public void LoadAd(AdRequest request) { Debug.Log("AdMob: load interstitial " + adUnitId); }
		public void Show() { Debug.Log("AdMob: show interstitial " + adUnitId); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() { return "Default"; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: cache interstitial at " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: show interstitial at " + location); }
	}
}
