// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): LoadAd marks an ad loaded,
// IsLoaded says so, and each call that reaches the ad service prints one line.
using System;

namespace GoogleMobileAds.Api {
	public enum AdSize { Banner }

	public enum AdPosition { Top }

	public static class MobileAds {
		public static void Initialize(string appId) => Console.WriteLine("Google ads initialised: " + appId);
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView {
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request) => Console.WriteLine("Banner ad requested: " + adUnitId);
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("Interstitial ad requested: " + adUnitId);
		}
		public bool IsLoaded() => loaded;
		public void Show() => Console.WriteLine("Interstitial ad shown: " + adUnitId);
	}
}
