/*
 * Swaps the center image for the tournament sprite when the current match is a tournament match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBoard : MonoBehaviour {

	#region Public vars
	public Sprite centroTorneo;
	public Image centro;
	#endregion

	#region Mono
	void Start () {
		if (PhotonManager.IsTournamentMatch()) {
			centro.sprite = centroTorneo;
		}
	}
	#endregion
}
