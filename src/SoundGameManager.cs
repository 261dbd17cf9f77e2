using UnityEngine;

public class SoundGameManager : MonoBehaviour {
	public void PlayFx(string fxName, float volume) { }
}
