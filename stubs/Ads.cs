// Stand-ins for the ad services (Google Mobile Ads, AppLovin): plain; they log each ad that the game
// loads or shows and show nothing.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string unitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { unitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("banner loaded " + unitId); }
		public void Show() { Debug.Log("banner shown " + unitId); }
	}

	public class InterstitialAd
	{
		readonly string unitId;
		public InterstitialAd(string adUnitId) { unitId = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("interstitial loaded " + unitId); }
		public void Show() { Debug.Log("interstitial shown " + unitId); }
	}
}

public static class AppLovin
{
	public static void InitializeSdk() { Debug.Log("AppLovin initialized"); }
	public static void ShowInterstitial() { Debug.Log("AppLovin interstitial shown"); }
}
