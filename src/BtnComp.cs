/*
 * Handles the end-of-match buttons: Continuar can post a Facebook screenshot, then shows the
 * tournament access screen or restarts the game; CompartirAmigos shares directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnComp : AbstractShareMatch{

	public Toggle ActivateFacebook;

	public void Continuar(){
		//Muestra avisa de que se ha activado las imagenes de facebook
		if (ActivateFacebook.isOn) {
			Debug.LogWarning ("Se ha activado un mensaje de facebook");
			AnalyticsPRINOTRA.Event_Shared_game_won();
			UIOverlayManager.CreateGameFaccebookScreenshoot ();
		}
		if(User.JustAllowAccessTournaments()){
			GameManager.instance.DisplayScreenAllowAccessTournament ();
		}else{
			
			GameManager.instance.RestartGame ();
		}
	}

	public void CompartirAmigos (){
		ShareScreenshotOnFB();
	}
}
