// Stand-in for the Fyber SDK: offers a rewarded video to whoever subscribes to FyberCallback.AdAvailable.
using System;
using UnityEngine;

namespace FyberPlugin
{
	public enum AdFormat { REWARDED_VIDEO }

	public class Ad
	{
		public AdFormat AdFormat { get; private set; }
		public Ad(AdFormat format) { AdFormat = format; }
		public void Start() { Debug.Log("[Fyber] showing rewarded video"); }
	}

	public static class FyberCallback
	{
		// As the SDK after a request: each subscriber is offered a rewarded video at once.
		public static event Action<Ad> AdAvailable
		{
			add { Debug.Log("[Fyber] offering rewarded video"); value(new Ad(AdFormat.REWARDED_VIDEO)); }
			remove { }
		}
	}
}
