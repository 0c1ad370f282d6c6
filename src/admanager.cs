/*
 * Initializes AdMob and Unity Ads on Start, then requests a top banner and an interstitial. Start
 * also stores this instance in the static admanager_obj, which the level selection script uses to
 * show the interstitial or a Unity Ads video, so those calls need this Start to have run first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class admanager : MonoBehaviour {
	public static admanager admanager_obj;
	public BannerView bannerView;
	public InterstitialAd interstitial;

	void Awake () {
		
	}

	public void Start ()
	{
		admanager_obj = this;
		string GoogleappId = "YOUR_ADMOB_APP_ID";
		string UnityappId = "YOUR_UNITY_GAME_ID";

		MobileAds.Initialize (GoogleappId);
		Advertisement.Initialize (UnityappId);
		RequestBanner ();
		RequestInterstitial ();
	}

	public void RequestBanner ()
	{
		print ("banner function");
		string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);


	}
	public void RequestInterstitial ()
	{
		print ("interstitial function");
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}
	public void show_ad()
	{
		// Skipped silently when the interstitial requested in Start has not finished loading.
		if (interstitial.IsLoaded ())
		{
			interstitial.Show ();
		}
	}
	public void ShowRewardedVideo()
	{
		Advertisement.Show ();
	}
	public void ShowcompleteRewardedVideo()
	{
		ShowOptions options = new ShowOptions ();
		// Unlike ShowRewardedVideo, this names the rewardedVideo placement, and the options object
		// sets no fields.
		Advertisement.Show ("rewardedVideo",options);
	}
	public void ad_calling_function()
	{
		admanager_obj.ShowRewardedVideo ();
	}


}
