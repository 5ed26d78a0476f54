// Plain stand-in for the mobile ads plug-in: shows nothing, logs which ad unit was asked for.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}
		public void Show() { Debug.Log("banner ad " + adUnitId + " at " + position); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void Show() { Debug.Log("full-screen ad " + adUnitId); }
	}
}
