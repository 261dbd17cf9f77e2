/*
 * A singleton kept across scenes that boots the game. Start waits a frame and logs in. It loads
 * the answer into a cleared card repository, then into the user, config, ads and tournament; the
 * cards come first because User.Init reads them. It then opens Home, or Tutorial while the
 * tutorial is unfinished.
 */
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class Services : MonoBehaviour {
	public static Services instance;

	public Franchises currentFranchise;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	IEnumerator Start() {
		// CargaInterescena readies Carga in its own Start: one frame later it is there.
		yield return null;
		I18NDictionary.Init();
		JSONNode data = GameServer.Login();
		CardRepository.DestroyRepository();
		CardRepository.Init(data["cards"]);
		User.Init(data["user"]);
		Config.Init(data["config"]);
		AdvertisementManager.ConfigAdvertisement(data["config"]);
		Tournament.Init(data["tournament"]);
		AppsFlyerStart.Setup();
		CargaInterescena.instance.cargaEscena(User.tutorialFinished ? "Home" : "Tutorial");
	}

	public string GetSiglasFranquicia(Franchises franchise) {
		return FranchiseUtil.getTeamAcronymById((int)franchise);
	}
}
