/*
 * Shows a bottom AdMob banner whose ad unit depends on the current franchise. Start registers the
 * static instance and loads a banner that is hidden at once; MostrarBanner shows it on demand and
 * OcultarBanner hides it. A static active flag, cleared by DisableAdvertisement, stops any later
 * load or show across all instances.
 */
#pragma warning disable 0168
using UnityEngine;
using GoogleMobileAds.Api;

public class Banner : MonoBehaviour {

    private static bool active = true;
    private BannerView bannerView;

	public static Banner instance;

	[SerializeField] public string AndroidId;
	[SerializeField] public string iOSId;

    private void Start() {
        Banner.instance = this;
        RequestBanner();
    }

    private void OnDestroy() {
        if (bannerView != null) {
            bannerView.Hide();
			bannerView.Destroy();
        }
    }

    private void RequestBanner() {
        if (!active) return;

		bannerView = new BannerView (GetBannerKey (), AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
        // The banner loads hidden, so it only appears after an explicit MostrarBanner call.
        OcultarBanner();
    }

    public void OcultarBanner() {
        if (bannerView == null) return;

        bannerView.Hide();
    }

    public void MostrarBanner() {
		// Belnotix and VelvaZa never show a banner, even though a key is defined for them.
		if (Services.instance.currentFranchise == Franchises.VelvaZa || Services.instance.currentFranchise == Franchises.Belnotix) {
			return;
		}

        if (!active || Services.instance.currentFranchise == Franchises.VelvaZa)
            return;

        // Creates the view if Start has not run yet; RequestBanner hides it, and the next line
        // shows it.
        if (bannerView == null) RequestBanner();

        bannerView.Show();
    }

    public static void DisableAdvertisement() {
        Banner.active = false;
        if (instance != null)
            instance.OcultarBanner();
    }

	private string GetBannerKey ()
	{

		if (Services.instance.currentFranchise == Franchises.Belnotix) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_BELNOTIX";
		}

		if (Services.instance.currentFranchise == Franchises.Branerex) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_BRANEREX";
		}

		if (Services.instance.currentFranchise == Franchises.Bralerex) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_BRALEREX";
		}

		if (Services.instance.currentFranchise == Franchises.VelvaZa) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_VELVAZA";
		}

		if (Services.instance.currentFranchise == Franchises.Elletra) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_ELLETRA";
		}

		if (Services.instance.currentFranchise == Franchises.Talravo) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_TALRAVO";
		}

		if (Services.instance.currentFranchise == Franchises.Mitafen) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_MITAFEN";
		}

		if (Services.instance.currentFranchise == Franchises.Alrito) {
			return "YOUR_ADMOB_BANNER_UNIT_ID_ALRITO";
		}

		// Franchises without a branch, such as Quarora04, get this text as the ad unit ID.
		return "Sin Franquicia";
	}
		
}
