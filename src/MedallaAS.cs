/*
 * Lets an animation or button hide the win view by calling CambiarEstado on the scene's
 * OverlayFinalTorneo.
 */
using UnityEngine;

public class MedallaAS : MonoBehaviour {

	public void CambiarEscena()
	{
		OverlayFinalTorneo controller = FindObjectOfType<OverlayFinalTorneo> ();
		controller.CambiarEstado();
	}
}
