// Stand-in for the analytics SDK (namespace UnityAnalyticsTordeno): each custom event is logged with its values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityAnalyticsTordeno
{
	public static class Analytics
	{
		public static void CustomEvent(string name, Dictionary<string, object> values)
		{
			string text = values == null ? "" : string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value));
			Debug.Log("[Analytics] CustomEvent " + name + " {" + text + "}");
		}
	}
}
