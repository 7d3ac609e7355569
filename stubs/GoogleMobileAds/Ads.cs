// Stand-in for the Google Mobile Ads plugin: nothing is fetched or shown; the ads keep their state
// and print what they are asked to do.
namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class BannerView {
		public bool shown;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }

		/// <summary>As in the plugin, a loaded banner shows.</summary>
		public void LoadAd (AdRequest request) { System.Console.WriteLine ("[ad] banner loaded"); Show (); }
		public void Show () { shown = true; System.Console.WriteLine ("[ad] banner shown"); }
		public void Hide () { shown = false; System.Console.WriteLine ("[ad] banner hidden"); }
	}

	public class InterstitialAd {
		public readonly string adUnitId;
		public bool loaded, shown;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = true; System.Console.WriteLine ("[ad] interstitial " + adUnitId + " loaded"); }
		public bool IsLoaded () { return loaded; }
		public void Show () { shown = true; System.Console.WriteLine ("[ad] interstitial " + adUnitId + " shown"); }
		public void Destroy () { loaded = false; System.Console.WriteLine ("[ad] interstitial " + adUnitId + " destroyed"); }
	}
}
