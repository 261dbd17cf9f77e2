/*
 * Disables the banner, the interstitial and the third ad class unless the JSON config sets
 * config_advertisement_active to 1.
 */
using SimpleJSON;

public static class AdvertisementManager {

	public static void ConfigAdvertisement(JSONNode data) {
		// A missing key leaves ads as they are.
		if (data["config_advertisement_active"] == null)
			return;

		if (int.Parse(data["config_advertisement_active"].Value) == 1)
			return;

		DisableAdvertisements();
	}

	public static void DisableAdvertisements() {
		Banner.DisableAdvertisement();
		Intersitial.DisableAdvertisement();
		ChartboostPRINOTRA.DisableAdvertisement();
	}

}
