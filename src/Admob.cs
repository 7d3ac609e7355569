using UnityEngine;
using GoogleMobileAds.Api;

public class Admob : MonoBehaviour {
	public static BannerView banner;
	public static InterstitialAd interstitial;
	public static string admobIdS;
	public string bannerId;
	public string admobId;

	/// <summary>
	/// The ads are made once; coming back to this scene keeps them.
	/// </summary>
	void Start () {
		admobIdS = admobId;
		if (banner != null) {
			return;
		}
		banner = new BannerView (bannerId, AdSize.SmartBanner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest.Builder ().Build ());
		interstitial = new InterstitialAd (admobIdS);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
}
