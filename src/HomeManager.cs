using System.Collections;
using UnityEngine;

// The Home scene: its buttons open the other scenes through Carga and the settings panel.
public class HomeManager : MonoBehaviour {
	public GameObject settingsPanel;
	public AccountManager account;

	IEnumerator Start () {
		// Home is never a tournament round.
		PhotonManager.tournamentMatch = false;
		// Home was reached through Carga: ready it again for the next load.
		CargaInterescena.instance.LanzaCorutina ();
		// The scene's Banner has requested its ad in its own Start.
		yield return null;
		Banner.instance.MostrarBanner ();
	}

	public void OpenScene (string escena) {
		CargaInterescena.instance.cargaEscena (escena);
	}

	public void OpenSettings () {
		settingsPanel.SetActive (true);
	}

	public void CloseSettings () {
		settingsPanel.SetActive (false);
		// A new language shows once Home is built again.
		if (account.ShouldResetHome ())
			OpenScene ("Home");
	}
}
