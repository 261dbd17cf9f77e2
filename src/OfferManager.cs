using UnityEngine;

public class OfferManager : MonoBehaviour {
	public enum eOfferType { OfferTypeStarterPack }

	public static eOfferType type;
}
