/*
 * Builds the end-of-tournament overlay from a result code and a reward, then handles leaving it.
 * Init first sets up the background logo for the user's franchise, then picks one of four layouts.
 * The three podium layouts share ConfigureReward, which shows the win block and the pack count.
 * RecogerPremio plays the medal animation, and CambiarEstado hides the win texts and shows the
 * reward object. Both exit buttons may ask for an app review, then pause the Photon message queue
 * before loading the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverlayFinalTorneo : MonoBehaviour {
	#region public vars
	public Image anillo;
	public Text titulo;
	public Text subtitulo;
	public Text descripcion;
	public Text numPacks;
	public TeamLogoAdapter logoFondo;
	public Image fondoTintable;
	public GameObject win;
	public GameObject noWin;
	public GameObject rewardObject;
	#endregion

	#region public methods
	/// <summary>
	/// Result codes are 0 for a first-round loss, 1 for a semifinal loss, 2 for a loss in the final
	/// and 3 for the winner. Any other value leaves only the team logo set. The reward is only read
	/// for codes 1 to 3.
	/// </summary>
	public void Init(int finalStatusTournament, Reward reward)
	{
		ConfigureTeamColorsLogos ();
		
		switch (finalStatusTournament)
		{
		case 0:ConfigureLoseAtFirstRound();break;
		case 3:ConfigureWinnerAtFinal(reward);break;
		case 2:ConfigureLoseAtFinal(reward);break;
		case 1:ConfigureLoseAtSemifinal(reward);break;
		}
	}
	

	
	public void RecogerPremio ()
	{
		win.GetComponent<Animator>().Play("MedallaAlfa");
	}
	
	public void SalirMenuPrincipal()
	{
		AskForReview ();
		PhotonNetwork.isMessageQueueRunning = false;
		SceneManager.LoadScene("Home");
	}
	
	public void SalirTienda()
	{
		AskForReview ();
		PhotonNetwork.isMessageQueueRunning = false;
		SceneManager.LoadScene("Packs");
	}
	
	public void CambiarEstado(){
		win.SetActive(false);
		titulo.gameObject.SetActive(false);
		descripcion.gameObject.SetActive(false);
		subtitulo.gameObject.SetActive(false);
		rewardObject.SetActive(true);
	}
	#endregion
	
	#region private methods
	private void AskForReview()
	{
		// The prompt appears only after a won tournament, and only once, because the rateaTorneo
		// preference records that it was already shown.
		if (TournamentController.instance.torneoGanado && PlayerPrefs.GetInt ("rateaTorneo") != 1) {
			PlayerPrefs.SetInt ("rateaTorneo", 1);
			PRINOTRARateMyAppWrapper.instance.SetPlacement("gana_torneo");
			PRINOTRARateMyAppWrapper.instance.AskForReview();
		}
	}
	
	#region Each result
	private void ConfigureLoseAtFirstRound ()
	{
		// A first-round loss shows the no-win block, with no ring sprite and no pack count.
		win.SetActive (false);
		noWin.SetActive (true);
		titulo.text = I18NDictionary.Get ("fin_tor_def_title");
		subtitulo.text = I18NDictionary.Get ("fin_tor_def_subtitle");
		descripcion.text = string.Empty;
	}
	
	private void ConfigureWinnerAtFinal (Reward reward)
	{
		ImagenesTorneo imagenes = TournamentController.instance.imagesContainer;
		anillo.sprite = imagenes.anillos [0];
		titulo.text = I18NDictionary.Get ("fin_tor_title_1");
		subtitulo.text = I18NDictionary.Get ("fin_tor_subtitle_1");
		descripcion.text = I18NDictionary.Get ("fin_tor_description_1");
		ConfigureReward (reward);
	}
	
	private void ConfigureLoseAtFinal (Reward reward)
	{		
		ImagenesTorneo imagenes = TournamentController.instance.imagesContainer;
		anillo.sprite = imagenes.anillos [1];
		titulo.text = I18NDictionary.Get ("fin_tor_title_2");
		subtitulo.text = I18NDictionary.Get ("fin_tor_subtitle_2");
		descripcion.text = I18NDictionary.Get ("fin_tor_description_2");
		ConfigureReward (reward);
	}
	
	private void ConfigureLoseAtSemifinal (Reward reward)
	{
		ImagenesTorneo imagenes = TournamentController.instance.imagesContainer;
		anillo.sprite = imagenes.anillos [2];
		titulo.text = I18NDictionary.Get ("fin_tor_title_3");
		subtitulo.text = I18NDictionary.Get ("fin_tor_subtitle_3");
		descripcion.text = I18NDictionary.Get ("fin_tor_description_3");
		ConfigureReward (reward);
	}
	#endregion
	
	#region AllView
	private void ConfigureTeamColorsLogos ()
	{
		logoFondo.Setup (User.GetFranchiseID (), null);
	}
	
	private void ConfigureReward (Reward reward)
	{
		// For example, a reward quantity of 3 reads "X3".
		numPacks.text = "X" + reward.GetQuantity ();
		win.SetActive (true);
		noWin.SetActive (false);
	}
	#endregion
	#endregion

}
