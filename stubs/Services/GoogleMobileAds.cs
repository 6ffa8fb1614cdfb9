// Stand-in for the Google Mobile Ads plugin (the Api types src/ lacks): plain, prints each call, sends nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common {
	public interface IInitializationStatusClient {
		GoogleMobileAds.Api.AdapterStatus getAdapterStatusForClassName(string className);
		Dictionary<string, GoogleMobileAds.Api.AdapterStatus> getAdapterStatusMap();
	}
}

namespace GoogleMobileAds.Api {
	public class AdapterStatus {
	}

	public class CustomNativeTemplateAd {
	}

	public static class MobileAds {
		public static void Initialize(string appId) {
			Debug.Log("MobileAds: initialized with app id " + appId);
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);
		public static readonly AdSize MediumRectangle = new AdSize(300, 250);
		public int width, height;

		public AdSize(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public override string ToString() {
			return width + "x" + height;
		}
	}

	public enum AdPosition {
		Top,
		TopLeft,
		TopRight
	}

	public class BannerView {
		public string adUnitId, place;
		public AdSize size;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.size = size;
			place = position.ToString();
		}

		public BannerView(string adUnitId, AdSize size, int x, int y) {
			this.adUnitId = adUnitId;
			this.size = size;
			place = x + "," + y;
		}

		public void LoadAd(AdRequest request) {
			Print("loaded");
		}

		public void Show() {
			Print("shown");
		}

		public void Hide() {
			Print("hidden");
		}

		void Print(string state) {
			Debug.Log("BannerView " + adUnitId + " (" + size + " at " + place + "): " + state);
		}
	}

	public class InterstitialAd {
		public string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void LoadAd(AdRequest request) {
			// Loading always succeeds at once and raises OnAdLoaded on the caller's thread; the
			// real plugin loads over the network, can raise OnAdFailedToLoad instead, and raises
			// its events later.
			loaded = true;
			Debug.Log("InterstitialAd " + adUnitId + ": loaded");
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show() {
			if (!loaded) {
				Debug.Log("InterstitialAd " + adUnitId + ": not loaded, nothing shown");
				return;
			}
			loaded = false;
			Debug.Log("InterstitialAd " + adUnitId + ": shown");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() {
			loaded = false;
			Debug.Log("InterstitialAd " + adUnitId + ": destroyed");
		}
	}

	public class RewardBasedVideoAd {
		static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		public string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public static RewardBasedVideoAd Instance {
			get { return instance; }
		}

		RewardBasedVideoAd() {
		}

		// a new start of the game: no ad loaded, no handlers
		internal static void Reset() {
			instance = new RewardBasedVideoAd();
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void LoadAd(AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			loaded = true;
			Debug.Log("RewardBasedVideoAd " + adUnitId + ": loaded");
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show() {
			if (!loaded) {
				Debug.Log("RewardBasedVideoAd " + adUnitId + ": not loaded, nothing shown");
				return;
			}
			loaded = false;
			Debug.Log("RewardBasedVideoAd " + adUnitId + ": shown to the end");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
			// The reward is fixed at type "reward", amount 1, and the ad closes right after; the
			// real ad gives the reward set for its ad unit, and only once the user has watched it.
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}
}
