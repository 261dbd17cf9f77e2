/*
 * Keeps one music source alive across scenes. It silences the music in Game, Loading and Tutorial
 * and turns it back on elsewhere when music is active. It also lowers the volume for a while on
 * request and mutes it on demand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundMenu : MonoBehaviour 
{
	float currentMusicTime;
	public AudioSource audio; 

	// Instancia de la propia clase
	public static SoundMenu instance = null;
	private float musicVolume = -1;
	void Start()
	{
		// La clase debe mantenerse a lo largo de todas las escenas
		DontDestroyOnLoad(this.gameObject);
		instance = this;
	}

	void OnLevelWasLoaded(int lvl)
	{
		string activeScene = SceneManager.GetActiveScene ().name;

		if(activeScene.Equals("Game") || activeScene.Equals("Loading") || activeScene.Equals("Tutorial")) 
		{
			this.audio.enabled = false;
			this.audio.time = 0;
		} 
		else 
		{
			if(SoundManager.IsMusicActive())
			{
				this.audio.enabled = true;
			}
		}
	}

	public void ReduceMusicVolume(float secs){
		// While a restore is pending, the saved volume is kept, so repeated calls don't save the
		// already lowered level. For example, volume 1 drops to 0.2 and is restored to 1.
		if (!IsInvoking("RestoreMusicVolume")) {
			musicVolume = audio.volume;
		}
		audio.volume = musicVolume * 0.2f;
		Invoke("RestoreMusicVolume", secs);
	}

	public void RestoreMusicVolume(){
		audio.volume = musicVolume;
	}

	public void Mute(bool on) {
		if (on) {
			audio.enabled = false;
		} else {
			audio.enabled = true;
		}
	}

}
