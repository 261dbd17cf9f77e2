/*
 * Configures AppsFlyer at startup in a set order: the dev key, then an app ID chosen by the
 * current franchise, then the conversion callbacks, and finally the launch event.
 */
using UnityEngine;

public class AppsFlyerStart {

	public static void Setup(){
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
		switch (Services.instance.currentFranchise) {
		case Franchises.Belnotix:
			AppsFlyer.setAppID ("YOUR_APP_ID_BELNOTIX");
			break;
		case Franchises.Bralerex:
			AppsFlyer.setAppID ("YOUR_APP_ID_BRALEREX");
			break;
		case Franchises.Branerex:
			AppsFlyer.setAppID ("YOUR_APP_ID_BRANEREX");
			break;
		case Franchises.Quarora04:
			AppsFlyer.setAppID ("YOUR_APP_ID_QUARORA04");
			break;
		case Franchises.VelvaZa:
			AppsFlyer.setAppID ("YOUR_APP_ID_VELVAZA");
			break;
		case Franchises.Elletra:
			AppsFlyer.setAppID ("YOUR_APP_ID_ELLETRA");
			break;
		case Franchises.Talravo:
			AppsFlyer.setAppID ("YOUR_APP_ID_TALRAVO");
			break;
		case Franchises.Alrito:
			AppsFlyer.setAppID ("YOUR_APP_ID_ALRITO");
			break;
		// Franchises without a case here, such as Mitafen, get the app ID "ERROR".
		default:
			AppsFlyer.setAppID ("ERROR");
			break;
		}
		// Conversion results go to the GameObject with this name, through its success or error
		// method.
		AppsFlyer.loadConversionData ("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");

		AppsFlyer.trackAppLaunch ();
	}


	
}
