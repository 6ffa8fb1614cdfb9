/*
 * Checks ad handling by opening the menu, running the example's commands and reading what the game
 * prints meanwhile. Banners follow menu buttons, and the Removeads pref silences banners,
 * interstitials, Unity ads and the Facebook flags but not rewarded videos. The two interstitial
 * services stand in for each other when one is not ready. PlayerPrefs start empty, so a pref meant
 * to matter is set before Menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : MenuTest
{
	[Fact]
	public void BannersAndUnityAdsFollowTheMenu()
	{
		Menu();
		// Starting from the menu shows the top-right banner; the demo play then hides it and the
		// medium rectangle, and quitting shows a Unity ad reporting Finished.
		Assert.Contains("TopRight): shown", Out(() => Do("call MenuGUIManager MenuStartButton_Click")));
		string log = Out(() => Do("call MenuTutorial StartDemoPlay"));
		Assert.Contains("BannerView ca-app-pub-3940256099942544/6300978111 (300x250 at 0,50): hidden", log);
		Assert.Contains("TopRight): hidden", log);
		Do("call MenuTutorial EndDemoPlay");
		Assert.Contains("Advertisement: show default placement: Finished", Out(() => Do("call MenuGUIManager MenuQuitButton_Click")));
	}

	// only a saved 1 stops the ads; any other value is set back to 0 when the game starts
	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void RemoveadsStopsBannersInterstitialsUnityAdsAndFacebookFlags(int removeads, bool shown)
	{
		PlayerPrefs.SetInt("Removeads", removeads);
		Menu();
		string log = Out(() => {
			foreach (string show in new[] { "showBanner", "showBanner1", "showBanner_Medium", "ShowInterstitial", "ShowUnityAd", "FB_ShowBanner" })
				Do("call AdsManager " + show);
		});
		Assert.Equal(shown ? 0 : 1, PlayerPrefs.GetInt("Removeads"));
		Assert.Equal(shown, log.Contains("(320x50 at Top): shown"));
		Assert.Equal(shown, log.Contains("(320x50 at TopLeft): shown"));
		Assert.Equal(shown, log.Contains("(300x250 at 0,50): shown"));
		Assert.Equal(shown, log.Contains("InterstitialAd ca-app-pub-3940256099942544/1033173712: shown"));
		Assert.Equal(shown, log.Contains("Advertisement: show"));
		// The Facebook banner call writes its LoadfbBanner key only when ads are allowed.
		Assert.Equal(shown, PlayerPrefs.HasKey("LoadfbBanner"));
		// Hiding reports the top banner hidden even when Removeads kept it from showing.
		Assert.Contains("(320x50 at Top): hidden", Out(() => Do("call AdsManager hideBanner")));
	}

	[Fact]
	public void UnityAdFallsBackToTheInterstitialAndTheInterstitialToUnity()
	{
		Menu();
		// With Unity Ads uninitialized, the Unity-first call falls back to the AdMob interstitial.
		Advertisement.isInitialized = false;
		string log = Out(() => Do("call AdsManager ShowUnityAdAndadmob"));
		Assert.Contains("InterstitialAd ca-app-pub-3940256099942544/1033173712: shown", log);
		Assert.DoesNotContain("Advertisement: show", log);
		// Reinitializing Unity and hiding the interstitial makes the AdMob-first call find AdMob
		// not ready and use Unity. Loading the interstitial again below makes AdMob win once more.
		Do("call AdsManager InitializeUnityadd");
		Do("call AdsManager HideAdmobInterstitial");
		log = Out(() => Do("call AdsManager Showadmobandunity"));
		Assert.Contains("Advertisement: show default placement", log);
		Assert.DoesNotContain("InterstitialAd ca-app-pub-3940256099942544/1033173712: shown", log);
		Do("call AdsManager InitializeAdmobInterstitial");
		log = Out(() => Do("call AdsManager Showadmobandunity"));
		Assert.Contains("InterstitialAd ca-app-pub-3940256099942544/1033173712: shown", log);
		Assert.DoesNotContain("Advertisement: show", log);
	}

	[Fact]
	public void RewardedAdsReportTheirResultEvenWithRemoveads()
	{
		PlayerPrefs.SetInt("Removeads", 1);
		Menu();
		string log = Out(() => Do("call AdsManager UserOptToWatchAd"));
		Assert.Contains("HandleRewardBasedVideoRewarded event received for 1 reward", log);
		Assert.Contains("HandleRewardBasedVideoClosed event received", log);
		// Only the text after the Closed handler is searched, so the next rewarded video must load
		// after the close.
		Assert.Contains("5224354917: loaded", log.Substring(log.IndexOf("HandleRewardBasedVideoClosed")));
		Assert.Contains("Ad Finished. Rewarding player...", Out(() => Do("call AdsManager ShowUnityAd_Rewarded")));
		// With Unity Ads uninitialized the rewarded call neither shows an ad nor rewards.
		Advertisement.isInitialized = false;
		log = Out(() => Do("call AdsManager ShowUnityAd_Rewarded"));
		Assert.DoesNotContain("Advertisement: show", log);
		Assert.DoesNotContain("Ad Finished", log);
		Do("call AdsManager InitializeUnityadd");
	}

	[Fact]
	public void FacebookCallsWriteTheirFlags()
	{
		Menu();
		foreach (string call in new[] { "FB_ShowBanner", "FB_HideBanner", "FB_ShowBanner_Rectangle", "FB_HideBanner_Rectangle", "FB_showIntertial", "FB_HideIntertial" })
			Do("call AdsManager " + call);
		foreach (string key in new[] { "LoadfbBanner", "DestroyefbBanner", "LoadfbBannerMedium", "DestroyefbBannerMedium", "FB_Inter", "FB_InterDestroye" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void RateAndShareOpenTheStorePage()
	{
		Menu();
		// Rate and share both use the store page built from the app's identifier, and sharing
		// prints the quoted product name before it.
		string page = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		Assert.Contains("OpenURL: " + page, Out(() => Do("call AdsManager RateUS")));
		Assert.Contains("share \"" + Application.productName + "\" " + page, Out(() => Do("call AdsManager ShareURL")));
	}
}
