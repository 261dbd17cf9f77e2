/*
 * Shows an AdMob interstitial at Start once the saved counter ganadas reaches 2, then resets the
 * counter. A static active flag, cleared by DisableAdvertisement, skips this check in every later
 * Start.
 */
#pragma warning disable 0168
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;

public class Intersitial : MonoBehaviour {

    private static bool active = true;

    private InterstitialAd interstitial;
    private int ganadas;

    private void Start() {
        if (!active) return;

        // PlayerPrefs returns 0 when the key is absent, so a fresh install shows nothing.
        ganadas = PlayerPrefs.GetInt("ganadas");

        if (ganadas >= 2) {
            RequestInterstitial();

            // Reset right after requesting, so the counter must climb back to 2 before another ad
            // is requested.
            ganadas = 0;
            PlayerPrefs.SetInt("ganadas", ganadas);
        }
    }

    IEnumerator ShowInstertitial() {
        // Checks each frame until the ad has loaded, then shows it at once; the coroutine stops if
        // this object is destroyed first.
        yield return new WaitUntil(() => interstitial.IsLoaded());
        interstitial.Show();
    }

    private void RequestInterstitial() {

		interstitial = new InterstitialAd(GetIntersitialKey());

		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

		StartCoroutine(ShowInstertitial());
    }

    public static void DisableAdvertisement() {
        // Does not stop a coroutine that is already waiting to show an ad.
        active = false;
    }

	private string GetIntersitialKey ()
	{

		if (Services.instance.currentFranchise == Franchises.Belnotix) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_BELNOTIX";
		}

		if (Services.instance.currentFranchise == Franchises.Branerex) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_BRANEREX";
		}

		if (Services.instance.currentFranchise == Franchises.Bralerex) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_BRALEREX";
		}

		if (Services.instance.currentFranchise == Franchises.VelvaZa) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_VELVAZA";
		}

		if (Services.instance.currentFranchise == Franchises.Elletra) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_ELLETRA";
		}

		if (Services.instance.currentFranchise == Franchises.Talravo) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_TALRAVO";
		}

		if (Services.instance.currentFranchise == Franchises.Mitafen) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_MITAFEN";
		}

		if (Services.instance.currentFranchise == Franchises.Alrito) {
			return "YOUR_ADMOB_INTERSTITIAL_UNIT_ID_ALRITO";
		}


		return "Sin Franquicia";
	}
}
