using UnityEngine;

public class TournamentController : MonoBehaviour {
	public static TournamentController instance;

	public ImagenesTorneo imagesContainer;
	public bool torneoGanado;
}
