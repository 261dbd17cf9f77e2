using UnityEngine;

// The Offer scene: the starter pack offer, opened from Home and back through Carga.
public class OfferManager : MonoBehaviour {
	public enum eOfferType { OfferTypeStarterPack }

	public static eOfferType type;

	void Start () {
		CargaInterescena.instance.LanzaCorutina ();
	}

	public void Close () {
		CargaInterescena.instance.cargaEscena ("Home");
	}
}
