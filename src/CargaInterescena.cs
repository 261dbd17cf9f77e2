using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;

/// <summary>
/// Loads scenes through the Carga scene, which is kept preloaded but inactive until a load is
/// requested.
/// </summary>
public class CargaInterescena : MonoBehaviour {

	public static CargaInterescena instance;//variable estatica de instancia 

	AsyncOperation async;
	AsyncOperation carga;
	private static Dictionary<string,int> hd;


	void Start () {
		instance = this;
		// Survives scene loads so the coroutines keep running across the switch.
		DontDestroyOnLoad (this);
		StartCoroutine (escenaCarga ());
	}

	public void cargaEscena(string escena){
		// Releases Carga first; Unity queues later async loads behind one held with activation
		// off.
		carga.allowSceneActivation = true;
		StartCoroutine (CargaEscenas (escena));
	}
	/// <summary>
	/// Must run again before each later cargaEscena so Carga is pending again; otherwise
	/// CargaEscenas waits until Carga becomes active some other way.
	/// </summary>
	public void LanzaCorutina(){
		StartCoroutine (escenaCarga ());

	}

	IEnumerator CargaEscenas(string escenaAsincrona)//Este metodo recibe la escena a cargar
	{
       // Polls every 0.2 s until Carga is the active scene.
       while(!SceneManager.GetActiveScene().name.Equals("Carga")){
			yield return new WaitForSeconds (0.2f);
		}
		switch (escenaAsincrona) {
		case "Loading":
            async = SceneManager.LoadSceneAsync("Loading");
			break;
		case "Home":
			async = SceneManager.LoadSceneAsync ("Home");
			break;
		case "Register":
			async = SceneManager.LoadSceneAsync ("Register");
			break;
		case "Game":
			async = SceneManager.LoadSceneAsync ("Game");
			break;
		case "Selection":
			async = SceneManager.LoadSceneAsync ("Selection");
			break;
		case "Packs":
			async = SceneManager.LoadSceneAsync ("Packs");
			break;
		case "Tutorial":
			async = SceneManager.LoadSceneAsync ("Tutorial");
			break;
		case "Collection":
			async = SceneManager.LoadSceneAsync ("Collection");
			break;
		case "Friends":
			async = SceneManager.LoadSceneAsync ("Friends");
			break;
		case "Torneo":
			async = SceneManager.LoadSceneAsync("Torneo");
			break;
		case "Offer":
			async = SceneManager.LoadSceneAsync("Offer");
			break;
		// Unknown names load Home.
		default:
			async = SceneManager.LoadSceneAsync ("Home");
			break;
		}

		async.allowSceneActivation = false;//impedimos que la escena se active al finalizar la carga 
		// With activation held, Unity stops progress at 0.9, so reaching it means loading is done.
		while( async.progress <0.9f)//pausamos el hilo actual hasta que se termine de cargar la escena asincrona para no tener problemas con los WFF
			yield return new WaitForSeconds(0.1f);
		async.allowSceneActivation = true;//capacitamos que la escena se pueda activar, para no pasar horas y horas sin videojuego

			yield return async;
	}

	public IEnumerator escenaCarga()
	{
		
			// Held at 0.9 progress until cargaEscena allows activation.
			carga = SceneManager.LoadSceneAsync ("Carga");//Preparamos la escena de carga
			carga.allowSceneActivation = false;//Impedimos que la escena se active


			yield return async;
		}
}
