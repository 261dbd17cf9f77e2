using UnityEngine;

public class Services : MonoBehaviour {
	public static Services instance;

	public Franchises currentFranchise;

	public string GetSiglasFranquicia(Franchises franchise) { return ""; }
}
