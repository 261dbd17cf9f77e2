// Stand-in for the Google Mobile Ads Unity plugin (old pre-v7 API): no ad network, each call is logged.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static AdSize Banner { get; } = new AdSize();
		public override string ToString() { return "Banner"; }
	}

	public class BannerView
	{
		readonly string unitId;

		public BannerView(string unitId, AdSize size, AdPosition position)
		{
			this.unitId = unitId;
			Debug.Log("[GoogleMobileAds] new BannerView " + unitId + " " + size + " " + position);
		}

		public void LoadAd(AdRequest request) { Debug.Log("[GoogleMobileAds] banner LoadAd " + unitId); }
		public void Show() { Debug.Log("[GoogleMobileAds] banner Show " + unitId); }
		public void Hide() { Debug.Log("[GoogleMobileAds] banner Hide " + unitId); }
		public void Destroy() { Debug.Log("[GoogleMobileAds] banner Destroy " + unitId); }
	}

	public class InterstitialAd
	{
		readonly string unitId;
		bool loaded;

		public InterstitialAd(string unitId)
		{
			this.unitId = unitId;
			Debug.Log("[GoogleMobileAds] new InterstitialAd " + unitId);
		}

		/// <summary>
		/// IsLoaded is true here as soon as LoadAd runs, whereas the real plugin reports true only
		/// after an ad has arrived.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; Debug.Log("[GoogleMobileAds] interstitial LoadAd " + unitId); }
		public bool IsLoaded() { return loaded; }
		public void Show() { Debug.Log("[GoogleMobileAds] interstitial Show " + unitId); }
	}
}
