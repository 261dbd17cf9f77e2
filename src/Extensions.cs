/*
 * Helpers for int-array membership, and for reading GameObject.activeSelf through GetActive.
 */
using UnityEngine;

public static class Extensions {
	public static bool Contains(int[] array, int value) {
		return System.Array.IndexOf(array, value) >= 0;
	}

	public static bool GetActive(this GameObject go) {
		return go.activeSelf;
	}
}
