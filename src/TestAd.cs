using UnityEngine;
using GoogleMobileAds.Api;

// Shows the ads with the ad units of the config.
public class TestAd : MonoBehaviour {

	private static TestAd _instance;

	public static TestAd Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<TestAd> ();
			}
			return _instance;
		}
	}

	public void ShowTopBannerAdMod ()
	{
		new BannerView (Admob ().bannerTop, AdPosition.Top).Show ();
	}

	public void ShowFullAdmod ()
	{
		new InterstitialAd (Admob ().bannerFull).Show ();
	}

	Admob Admob ()
	{
		return PamsCscController.Instance.dataConfig.applicationInfo.advinfo.admob;
	}
}
