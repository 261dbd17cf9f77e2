/*
 * Unity component that, while enabled, listens for ad availability, keeps the latest rewarded
 * video ad and plays it once.
 */
using UnityEngine;
using FyberPlugin;

public class videoPrueba : MonoBehaviour {

    private Ad rewardedVideoAd;

    void Start () {
		
	}
	
	void Update () {
		
	}

	void OnEnable()
    {
		FyberCallback.AdAvailable += OnAdAvailable;
		Debug.Log("************VA VIDEO*************");
		// This runs right after subscribing, so it only plays an ad kept from an earlier enable,
		// not one arriving later.
		ShowVideo();
    }
    void OnDisable()
    {
		FyberCallback.AdAvailable -= OnAdAvailable;
		Debug.Log("************NO VA VIDEO*************");
	}

    // A new Rewarded Video ad is available!
    private void OnAdAvailable(Ad ad)
    {
		switch (ad.AdFormat)
		{
			case AdFormat.REWARDED_VIDEO:
				rewardedVideoAd = ad;
				break;
		}
	}


    public void ShowVideo()
    {
		if (rewardedVideoAd != null)
		{
			Debug.Log("************REPRODUCCION*************");
			rewardedVideoAd.Start();
			// Cleared so the same ad object is never started twice.
			rewardedVideoAd = null;

		}
	}
}
