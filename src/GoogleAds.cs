/*
 * Wraps AndroidAdMobController behind one lazily created instance. Init registers the ad unit IDs
 * and subscribes to interstitial load and open events, then loads and starts an interstitial.
 * Those events toggle IsInterstisialsAdReady, so callers can check it before ShowInterstitialAd.
 * Each banner creator writes the same field that Hide, Show, B1Refresh and B1Destroy use, so a
 * banner must be created before those calls.
 */
using UnityEngine;

public class GoogleAds {

	private const string MY_BANNERS_AD_UNIT_ID         = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
	private const string MY_INTERSTISIALS_AD_UNIT_ID   = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";

	private static GoogleAds instance;
	/// <summary>
	/// Starts false; the loaded event sets it true and the opened event sets it back to false.
	/// </summary>
	public bool IsInterstisialsAdReady;

	/// <summary>
	/// Only the latest banner is kept; creating another overwrites this reference without
	/// destroying the earlier banner.
	/// </summary>
	private GoogleMobileAdBanner banner1;


	public GoogleAds() {
	}

	public static GoogleAds Instance() {
		if (instance == null) {
			instance = new GoogleAds ();
		}
		return instance;
	}

	public void Init () {
		AndroidAdMobController.instance.Init (MY_BANNERS_AD_UNIT_ID);
		AndroidAdMobController.instance.SetInterstisialsUnitID (MY_INTERSTISIALS_AD_UNIT_ID);
		// These listeners are added before the load request below, so OnInterstisialsLoaded can
		// receive that load's event.
		AndroidAdMobController.instance.addEventListener("on_interstitial_ad_loaded" , OnInterstisialsLoaded);
		AndroidAdMobController.instance.addEventListener("on_interstitial_ad_opened" , OnInterstisialsOpen);
        LoadInterstitialAd ();
        StartInterstitialAd ();
	}

	public void StartInterstitialAd () {
        AndroidAdMobController.instance.StartInterstitialAd ();
	}
	
	public void LoadInterstitialAd () {
		AndroidAdMobController.instance.LoadInterstitialAd ();
	}
	
	public void ShowInterstitialAd () {
		AndroidAdMobController.instance.ShowInterstitialAd ();
	}
	
	public void CreateBannerCustomPos () {
		banner1 = AndroidAdMobController.instance.CreateAdBanner (300, 100, GADBannerSize.BANNER);
	}

	public void CreateBannerUpperLeft() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperLeft, GADBannerSize.BANNER);
	}

	public void CreateBannerUpperCneter() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
	}

	public void CreateBannerBottomLeft() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerLeft, GADBannerSize.BANNER);
	}

	public void CreateBannerBottomCenter() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
	}

	public void CreateBannerBottomRight() {
		banner1 = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerRight, GADBannerSize.BANNER);
	}

	public void HideBanner() {
		banner1.Hide();
	}

	public void ShowBanner() {
		banner1.Show();
	}

	public void B1Refresh () {
		banner1.Refresh ();
	}
	
	public void B1Destroy () {
		AndroidAdMobController.instance.DestroyBanner (banner1.id);
		// After this, Hide, Show, B1Refresh and B1Destroy throw NullReferenceException until a
		// banner is created again.
		banner1 = null;
	}

	private void OnInterstisialsLoaded () {
        IsInterstisialsAdReady = true;
	}

	void OnInterstisialsOpen () {
        IsInterstisialsAdReady = false;
	}

}
