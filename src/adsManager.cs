/*
 * Lazily created singleton wrapping Google Mobile Ads and AppLovin calls. initializeAllAds
 * requests and shows a top banner, loads an interstitial and initializes the AppLovin SDK.
 * visibleAdmob and showAdmobInterstitial act on the stored banner and interstitial, so
 * RequestAdmob or RequestInterstitial has to run first.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// It is not a MonoBehaviour, so Unity never calls Start or Update here.
/// </summary>
public class adsManager {
	private static adsManager instance;
	BannerView banner;
	InterstitialAd interstitial;

	

	private adsManager ()
	{

	}

	public static adsManager Instance
	{
		get
		{
			if(instance==null){
				instance= new adsManager();
			}
			return instance;
		}
		}



	void Start () {
		
	}
	
	void Update () {
		
	}

	public void initializeAllAds()
	{
		RequestAdmob ();
		RequestInterstitial();
		initializeAppLovin ();
	}

	public void RequestAdmob () {
		Debug.Log ("admob is shwoing");
				string unitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
				banner = new BannerView (unitId, AdSize.Banner, AdPosition.Top);
		
				AdRequest request = new AdRequest.Builder ()
						.Build ();
		
						banner.LoadAd (request);
						banner.Show();

	}

	public void RequestInterstitial () {
		Debug.Log ("admob interstitial is showing");
		// Initialize an InterstitialAd.
		string unitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		interstitial = new InterstitialAd (unitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ()
				.Build ();
		// Load the interstitial with the request.
			interstitial.LoadAd(request);
	}

	public void visibleAdmob()
	{
		banner.Show ();
	}

	public void showAdmobInterstitial()
	{
		interstitial.Show();
	}

	public void showLeadBoltInterstitial()
	{
	}

	void initializeAppLovin()
	{
		AppLovin.InitializeSdk ();
	}

	public void showAppLovin()
	{
		AppLovin.ShowInterstitial ();
	}
}
