// A plain stand-in for the AdMob ad service's Android controller and banners: no network and no ads, each call
// logs what it would show. An interstitial loads at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
	public int id;
	public void Show() => Debug.Log("banner " + id + " shown");
	public void Hide() => Debug.Log("banner " + id + " hidden");
	public void Refresh() => Debug.Log("banner " + id + " refreshed");
}

public class AndroidAdMobController
{
	public static AndroidAdMobController instance = new();

	readonly Dictionary<string, Action> listeners = new();
	int lastBannerId;
	bool loaded;

	public void Init(string bannersUnitId) => Debug.Log("ads started, banners " + bannersUnitId);

	public void SetInterstisialsUnitID(string unitId) => Debug.Log("interstitials " + unitId);

	public void addEventListener(string eventName, Action listener) => listeners[eventName] = listeners.GetValueOrDefault(eventName) + listener;

	public void LoadInterstitialAd()
	{
		loaded = true;
		Debug.Log("interstitial loaded");
		listeners.GetValueOrDefault("on_interstitial_ad_loaded")?.Invoke();
	}

	public void ShowInterstitialAd()
	{
		if (!loaded)
			return;
		loaded = false;
		Debug.Log("interstitial shown");
		listeners.GetValueOrDefault("on_interstitial_ad_opened")?.Invoke();
	}

	public void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}

	public GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size) => Banner($"at {x}, {y}");

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) => Banner("at " + anchor);

	GoogleMobileAdBanner Banner(string where)
	{
		lastBannerId++;
		Debug.Log("banner " + lastBannerId + " created " + where);
		return new GoogleMobileAdBanner { id = lastBannerId };
	}

	public void DestroyBanner(int id) => Debug.Log("banner " + id + " destroyed");
}
