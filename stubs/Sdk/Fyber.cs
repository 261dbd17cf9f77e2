// Stand-in for the Fyber SDK: offers a rewarded video to whoever subscribes to FyberCallback.AdAvailable.
using System;
using UnityEngine;

namespace FyberPlugin
{
	public enum AdFormat { REWARDED_VIDEO, INTERSTITIAL }

	public class Ad
	{
		public AdFormat AdFormat { get; private set; }
		public Ad(AdFormat format) { AdFormat = format; }
		public void Start() { Debug.Log("[Fyber] showing " + (AdFormat == AdFormat.REWARDED_VIDEO ? "rewarded video" : "interstitial")); }
	}

	public static class FyberCallback
	{
		public static event Action<Ad> AdAvailable;

		// The host (or the ads code) calls this to hand a rewarded video to the subscribers.
		public static void OfferRewardedVideo()
		{
			Debug.Log("[Fyber] offering rewarded video to " + (AdAvailable == null ? 0 : AdAvailable.GetInvocationList().Length) + " subscriber(s)");
			if (AdAvailable != null) AdAvailable(new Ad(AdFormat.REWARDED_VIDEO));
		}
	}
}
