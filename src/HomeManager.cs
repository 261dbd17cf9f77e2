using UnityEngine;
using UnityEngine.UI;

// The Home scene: its buttons open the other scenes through Carga and the settings panel.
public class HomeManager : MonoBehaviour {
	public GameObject settingsPanel;
	public AccountManager account;
	public TeamLogoAdapter teamLogo;
	public Image division;
	public Text divisionText;

	void Start () {
		// Home was reached through Carga: ready it again for the next load.
		CargaInterescena.instance.LanzaCorutina ();
		teamLogo.Setup (User.GetFranchiseID ());
		division.color = DivisionManager.instance.GetColor (User.league);
		divisionText.text = User.league.ToString ();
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
