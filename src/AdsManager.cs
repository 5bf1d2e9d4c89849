using UnityEngine;

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;
	// Full-screen ads the main menu has asked for; it asks only while this is 0.
	public int counter;

	void Awake ()
	{
		Instance = this;
		GoogleAds.Instance ().Init ();
	}

	/// <summary>
	/// Shows the interstitial when one is ready, otherwise loads one for the next call.
	/// </summary>
	public void ShowFullScreenAds ()
	{
		if (GoogleAds.Instance ().IsInterstisialsAdReady)
			GoogleAds.Instance ().ShowInterstitialAd ();
		else
			GoogleAds.Instance ().LoadInterstitialAd ();
	}
}
