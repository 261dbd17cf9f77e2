// Stand-in for the Facebook Unity SDK: never logged in; sharing only logs what it would share.
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get { return false; } }

		public static void FeedShare(string link, string title, string description)
		{
			Debug.Log("[Facebook] FeedShare link=" + link + " title=" + title + " description=" + description);
		}
	}
}
